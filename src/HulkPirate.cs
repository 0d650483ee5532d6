/*
 * Sets up the slow, full-scale enemy type, using the third enemy texture and half the speed of
 * NormalPirate.
 */
namespace BuccaneerBombardment
{
    public class HulkPirate : Enemy
    {
        public HulkPirate(GameCamera gameCamera)
        {
            speed = 50f;
            animationIndex = 2;
            scale = 1f;
            Width = width;
            Height = height;
            // Next(0, 11) gives an integer from 0 to 10 inclusive, so pirates built together
            // usually get different values for this argument.
            animation = new Animation(GameLevel.enemyTextures[animationIndex], width, height, Game1.rand.Next(0,11));
            this.gameCamera = gameCamera;
        }
    }
}
