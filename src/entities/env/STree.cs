/*
 * Places a decorative swaying tree with a random animation speed, an optional orange tint, a
 * random horizontal flip and one of two layers.
 */
using System;
using Otter;

namespace GiraffeRoller.entities.env {
    class STree : Entity {
        private Spritemap<String> _spriteMap;
        public STree(float x, float y, Color color, float scale, int layer) : base() {
            X = x;
            Y = y;
            _spriteMap = new Spritemap<String>("assets/gfx/objects/stree.png", 100, 100);
            // Frames 0, 1, 0, 2 loop as a sway. A random speed for each tree keeps neighbouring
            // trees out of step.
            _spriteMap.Add("0", new int[] { 0, 1, 0, 2 }, Rand.Float(15, 22), Rand.Float(15, 22));
            int chooser = Rand.Int(0, 6);
            _spriteMap.Play("0");
            // Any non-white color is replaced by a random blend 10% to 70% of the way from white
            // to orange. Only white is used as given.
            if (color != Color.White) _spriteMap.Color = Color.Lerp(Color.White, Color.Orange, Rand.Float(.1f, .7f));
            else _spriteMap.Color = color;
            _spriteMap.Scale = scale;
            int chooserTwo = Rand.Int(1, 2);
            if (chooserTwo <= 1) {
                _spriteMap.FlippedX = true;
            }
            Graphic = _spriteMap;
            if (layer <= 0) Layer = -1;
            else Layer = 3;
        }
        public override void Render() {
            base.Render();
        }
    }
}
