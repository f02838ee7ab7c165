/*
 * Moves the scene camera to keep the player in view. adjustToPlayer snaps it onto the player and
 * clamps it to the map edges, while followPlayer scrolls it one step at a time when the player
 * nears a screen margin. Both read Scene, so this entity must be in a scene before either is
 * called.
 */
using System;
using Otter;

namespace GiraffeRoller.Utility
{
    class Camera : Entity
    {
        private float _cameraOffset;
        private float _cameraSpeed;
        private float newCameraX = 0;
        private float newCameraY = 0;

        public Camera(float cameraOffset, float cameraSpeed) :
            base(0, 0)
        {
            _cameraOffset = cameraOffset;
            _cameraSpeed = cameraSpeed;
        }

        /// <summary>
        /// With a 720-wide game and a 1000-wide map, playerX 900 gives 900 - 360 = 540, which is
        /// clamped to 1000 - 720 = 280. If the map is narrower than the game, that upper clamp is
        /// negative and Math.Abs turns it positive.
        /// </summary>
        public void adjustToPlayer(int mapWidth, int mapHeight, float playerX, float playerY)
        {
            Scene.CenterCamera(playerX, playerY);
            newCameraX = playerX - (Global.GAME.Width / 2);
            newCameraY = playerY - (Global.GAME.Height / 2);

            if (newCameraX < 0)
                newCameraX = 0;
            if (newCameraY < 0)
                newCameraY = 0;
            if (newCameraX > mapWidth - Global.GAME.Width)
                newCameraX = mapWidth - Global.GAME.Width;
            if (newCameraY > mapHeight - Global.GAME.Height)
                newCameraY = mapHeight - Global.GAME.Height;

            Scene.CameraX = System.Math.Abs(newCameraX);
            Scene.CameraY = System.Math.Abs(newCameraY);
        }

        /// <summary>
        /// Each call replaces the camera speed with playerSpeed, so the speed given to the
        /// constructor only matters until the first call. The camera moves at most one speed step
        /// per axis per call, and a larger speed narrows the margin that triggers a move.
        /// </summary>
        public void followPlayer(int mapWidth, int mapHeight, float playerX, float playerY, float playerSpeed)
        {
            if (_cameraSpeed != playerSpeed)
                _cameraSpeed = playerSpeed;

            //--X-Axis--
            if (playerX - Scene.CameraX < 320 + _cameraOffset - _cameraSpeed)
            {
                
                if (Scene.CameraX > 0)
                    Scene.CameraX -= _cameraSpeed;
            }

            else if (Scene.CameraX + Global.GAME.Width - playerX < 200 + _cameraOffset - _cameraSpeed)
            {
                if (Scene.CameraX + Global.GAME.Width < mapWidth)
                    Scene.CameraX += _cameraSpeed;
            }

            //--Y-Axis--
            if (playerY - 180 - Scene.CameraY < 10 + _cameraOffset - _cameraSpeed)
            {
                if (Scene.CameraY > 0)
                    Scene.CameraY -= _cameraSpeed;
            }

            else if (Scene.CameraY + Global.GAME.Height - playerY < 90 + _cameraOffset - _cameraSpeed)
            {
                if (Scene.CameraY + Global.GAME.Height < mapHeight)
                    Scene.CameraY += _cameraSpeed;
            }
        }
    }
}
