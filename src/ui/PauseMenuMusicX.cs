/*
 * Same single glyph as PauseMenuAudioX: frame 36 on layer -10 in group 100. The one difference is
 * that Play gets true as its second argument.
 */
using Otter;


namespace GiraffeRoller.ui
{
    class PauseMenuMusicX : Entity
    {
        Spritemap<string> _spriteMap;

        public PauseMenuMusicX(float x, float y)
        {
            X = x;
            Y = y;
            _spriteMap = new Spritemap<string>("assets/gfx/ui/WhiteNumbers.png", 10, 10);
            _spriteMap.Add("x", new int[] { 36 }, new float[] { 10f, 10f });
            _spriteMap.Play("x", true);
            Graphic = _spriteMap;
            Layer = -10;
            Group = 100;
        }

        public void Destroy()
        {
            RemoveSelf();
        }
    }
}
