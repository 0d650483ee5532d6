/*
 * Sets up the standard enemy type: the first enemy texture drawn at three-quarter scale, moving at
 * 100.
 */
namespace BuccaneerBombardment
{
    public class NormalPirate : Enemy
    {
        public NormalPirate(GameCamera gameCamera)
        {
            speed = 100f;
            animationIndex = 0;
            scale = 0.75f;
            Width = width;
            Height = height;
            // Next(0, 11) yields 0 to 10 inclusive, so this argument varies from one pirate to the
            // next.
            animation = new Animation(GameLevel.enemyTextures[animationIndex], width, height, Game1.rand.Next(0, 11));
            this.gameCamera = gameCamera;
        }
    }
}
