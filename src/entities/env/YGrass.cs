/*
 * Places one decorative grass tuft. It picks one of six single-frame variants at random, then
 * tints, scales and may flip it, and assigns one of two layers.
 */
using System;
using Otter;

namespace GiraffeRoller.entities.env {
    class YGrass : Entity {
        private Spritemap<String> _spriteMap;
        public YGrass(float x, float y, Color color, float scale, int layer) : base() {
            X = x;
            Y = y;
            _spriteMap = new Spritemap<String>("assets/gfx/objects/ygrass.png", 25, 25);
            _spriteMap.Add("0", new int[] { 0 }, 7, 7);
            _spriteMap.Add("1", new int[] { 1 }, 7, 7);
            _spriteMap.Add("2", new int[] { 2 }, 7, 7);
            _spriteMap.Add("3", new int[] { 3 }, 7, 7);
            _spriteMap.Add("4", new int[] { 4 }, 7, 7);
            _spriteMap.Add("5", new int[] { 5 }, 7, 7);

            // Values 0 to 5 pick the matching animation, and any other value falls back to "0".
            int grassInt = Rand.Int(0, 6);
            if (grassInt == 0) _spriteMap.Play("0");
            else if (grassInt == 1) _spriteMap.Play("1");
            else if (grassInt == 2) _spriteMap.Play("2");
            else if (grassInt == 3) _spriteMap.Play("3");
            else if (grassInt == 4) _spriteMap.Play("4");
            else if (grassInt == 5) _spriteMap.Play("5");
            else _spriteMap.Play("0");
            // A non-white color becomes a random white-to-orange blend between 10% and 70%, as in
            // STree. White is kept as given.
            if (color != Color.White) _spriteMap.Color = Color.Lerp(Color.White, Color.Orange, Rand.Float(.1f, .7f));
            else _spriteMap.Color = color;
            _spriteMap.Scale = scale;
            // Flips horizontally when the draw is 1 or less, which gives mirrored variants.
            int chooserTwo = Rand.Int(1, 2);
            if (chooserTwo <= 1) {
                _spriteMap.FlippedX = true;
            }
            Graphic = _spriteMap;
            // The layer argument only chooses between two values: 0 or below gives -1, and
            // anything above gives 3.
            if (layer <= 0) Layer = -1;
            else Layer = 3;
        }
        public override void Render() {
            base.Render();
        }
    }
}
