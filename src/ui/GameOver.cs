/*
 * Shows a looping two-frame sprite, 91 by 11 per frame, from GameOver.png at the given position on
 * layer 1, with a delay of 10 for each frame.
 */
using Otter;

namespace GiraffeRoller.ui
{
    class GameOver : Entity
    {
        public GameOver(float x, float y) : base(0, 0)
        {
            X = x;
            Y = y;
            _spriteMap = new Spritemap<string>("assets/gfx/ui/GameOver.png", 91, 11);
            _spriteMap.Add("main", new int[] { 0, 1 }, new float[] { 10, 10 });
            _spriteMap.Play("main", true);
            Graphic = _spriteMap;
            Layer = 1;
        }

        private Spritemap<string> _spriteMap;
    }
}
