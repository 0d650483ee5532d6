namespace BuccaneerBombardment
{
    public class SkinnyPirate : Enemy
    {
        public SkinnyPirate(GameCamera gameCamera)
        {
            // The fastest type; it hops aside at the first touch (InputHandler, case 1).
            speed = 150f;
            animationIndex = 1;
            scale = 0.75f;
            Width = width;
            Height = height;
            animation = new Animation(GameLevel.enemyTextures[animationIndex], width, height, Game1.rand.Next(0, 11));
            this.gameCamera = gameCamera;
        }
    }
}
