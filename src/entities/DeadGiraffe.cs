/*
 * Shows a still, upside-down giraffe frame with a given tint, scale and layer, and asks to be
 * removed during its own Render, so each instance is only shown briefly.
 */
using System;
using Otter;

namespace GiraffeRoller.entities {
    class DeadGiraffe : Entity {

        private Spritemap<String> _spriteMap;
        public DeadGiraffe(float x, float y, Color color, float scale) : base() {
            X = x;
            Y = y;
            _spriteMap = new Spritemap<String>("assets/gfx/player/player-sheet.png", 100, 100);
            // A one-frame animation on frame 10 of the player sheet, so the corpse is a still
            // image.
            _spriteMap.Add("main", new int[] { 10 }, 7, 7);

            _spriteMap.Play("main");
            _spriteMap.Color = color;
            _spriteMap.Scale = scale;
            _spriteMap.FlippedY = true;
            Graphic = _spriteMap;
            Layer = 2;
        }


        public override void Render() {
            base.Render();
            RemoveSelf();
        }
    }
}
