/*
 * Builds the static playerName from keyboard input, one key per frame, and copies it into
 * HighScore.name. Update reads the keyboard, looks for the first listed key that was released
 * since the last frame, and passes it to AddKeyToPlayerName, which appends a letter or space,
 * deletes the last character, or sets HighScore.playerPressedEnter. The current and previous
 * keyboard states are shared between Update and CheckKey, so Update must run once per frame for
 * the release detection to work.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace BuccaneerBombardment
{
    public class KeyboardHandler
    {
        /// <summary>
        /// Static, so it keeps its value across instances; AddKeyToPlayerName copies it to
        /// HighScore.name after each append.
        /// </summary>
        public static string playerName = "";
        /// <summary>
        /// Scanned in this order, so when several keys are released in the same frame the earliest
        /// one listed wins.
        /// </summary>
        Keys [] keysToCheck = new Keys[]
    {
        Keys.A, Keys.B, Keys.C, Keys.D, Keys.E, Keys.F, Keys.G, Keys.H,
        Keys.I, Keys.J, Keys.K, Keys.L, Keys.M, Keys.N, Keys.O, Keys.P,
        Keys.Q, Keys.R, Keys.S, Keys.T, Keys.U, Keys.V, Keys.W, Keys.X,
        Keys.Y, Keys.Z, Keys.Back, Keys.Space, Keys.Enter
    };

        KeyboardState currentKeyboardState;
        KeyboardState lastKeyboardState;



        public void Update(float deltaTime)
        {
            // Must be read before the key scan, and lastKeyboardState is overwritten only after
            // it, so CheckKey compares this frame with the previous one.
            currentKeyboardState = Keyboard.GetState();

            foreach (Keys key in keysToCheck) {
                if(CheckKey(key)) {
                    AddKeyToPlayerName(key);
                    // Only one key is handled per frame: if A and B are released together, only
                    // "a" is added.
                    break; // stop checking keys
                }
            }
            
            lastKeyboardState = currentKeyboardState;
        }
        void AddKeyToPlayerName(Keys key) {
            string newLetter = "";

            // Caps the name at 15 characters. Back and Enter are still handled at the cap, so the
            // player can always delete or confirm.
            if(playerName.Length >= 15 && key != Keys.Back && key != Keys.Enter) {
                return;
            }

            switch(key) {
                case Keys.A:
                    newLetter += "a";
                    break;
                case Keys.B:
                    newLetter += "b";
                    break;
                case Keys.C:
                    newLetter += "c";
                    break;
                case Keys.D:
                    newLetter += "d";
                    break;
                case Keys.E:
                    newLetter += "e";
                    break;
                case Keys.F:
                    newLetter += "f";
                    break;
                case Keys.G:
                    newLetter += "g";
                    break;
                case Keys.H:
                    newLetter += "h";
                    break;
                case Keys.I:
                    newLetter += "i";
                    break;
                case Keys.J:
                    newLetter += "j";
                    break;
                case Keys.K:
                    newLetter += "k";
                    break;
                case Keys.L:
                    newLetter += "l";
                    break;
                case Keys.M:
                    newLetter += "m";
                    break;
                case Keys.N:
                    newLetter += "n";
                    break;
                case Keys.O:
                    newLetter += "o";
                    break;
                case Keys.P:
                    newLetter += "p";
                    break;
                case Keys.Q:
                    newLetter += "q";
                    break;
                case Keys.R:
                    newLetter += "r";
                    break;
                case Keys.S:
                    newLetter += "s";
                    break;
                case Keys.T:
                    newLetter += "t";
                    break;
                case Keys.U:
                    newLetter += "u";
                    break;
                case Keys.V:
                    newLetter += "v";
                    break;
                case Keys.W:
                    newLetter += "w";
                    break;
                case Keys.X:
                    newLetter += "x";
                    break;
                case Keys.Y:
                    newLetter += "y";
                    break;
                case Keys.Z:
                    newLetter += "z";
                    break;
                case Keys.Space:
                    newLetter += " ";
                    break;
                case Keys.Enter:
                    // newLetter stays empty here, so the append below adds nothing but
                    // HighScore.name is still refreshed.
                    HighScore.playerPressedEnter = true;
                    break;
                case Keys.Back:
                    // Guards Remove against an empty name, where Length - 1 would be -1.
                    if(playerName.Length != 0) {
                        playerName = playerName.Remove(playerName.Length - 1);
                        
                    }
                    
                    // Returns before the shift and append steps, which have no meaning for a
                    // deletion.
                    return;
            }
            // Shift is checked when the letter key is released. For example, holding Shift while
            // releasing A adds "A"; a space is unchanged.
            if(currentKeyboardState.IsKeyDown(Keys.RightShift) || currentKeyboardState.IsKeyDown(Keys.LeftShift)) {
                newLetter = newLetter.ToUpper();
            }
            playerName += newLetter;

            HighScore.name = playerName;
        }

        /// <summary>
        /// Checks last key state against current key state
        /// </summary>
        /// <param name="theKey">The key.</param>
        /// <returns>Return true if the key was released since the last update, otherwise false</returns>
        bool CheckKey(Keys theKey)
        {
            // True only on a release, so holding a key down adds its letter once.
            return lastKeyboardState.IsKeyDown(theKey)
                && currentKeyboardState.IsKeyUp(theKey);
        }
    }
}
