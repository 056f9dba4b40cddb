/*
 * Name-entry screen shown with a final score: Update takes one fresh key press per frame through
 * EntryCheck, builds a three-letter name and on the third letter calls updateHighScores once. That
 * method reads one comma-separated line of "NAME score" entries from myfile.txt, inserts the new
 * entry in descending order and writes the line back, and the update flag stops a second write.
 * Draw shows a tinted background and the typed name.
 */
using System;
using System.Linq;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SpaceEscape.Screens
{
    class EntryScreen : GameScreen
    {
        Texture2D background;
        SpaceFont spacefont;
        KeyboardState prevKS;
        String name;
        String readin;
        int playerscore;
        String[] highscores;
        bool update;

        public EntryScreen(GameState gs, SpriteBatch sb, ContentManager cm, int score)
            : base(gs,sb,cm)
        {
            spacefont = new SpaceFont(sb, cm);
            background = cm.Load<Texture2D>("Sprites/highscores_background");
            name = "";
            // Reading the keyboard state now means that a key already held when the screen opens
            // is not taken as a new press.
            prevKS = Keyboard.GetState();
            playerscore = score;
            update = false;
        }

        public void setScore(int newscore)
        {
            playerscore = newscore;
        }

        public void updateHighScores()
        {
            
            // A missing file is made empty, and an empty one reads as no scores.
            TextReader tr = new StreamReader(new FileStream("myfile.txt", FileMode.OpenOrCreate));
            readin = tr.ReadLine() ?? "";
            Console.WriteLine(readin);
            tr.Close();

            // Empty pieces, such as the one after the trailing comma, are dropped.
            highscores = readin.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            int i;
            String output = "";
            bool inserted = false;
            for (i = 0; i < highscores.Length; i++)
            {
                String[] s = (highscores.ElementAt(i).Split(" ".ToCharArray()));
                // Each entry must be a name, one space and a whole number; otherwise the index or
                // int.Parse throws before anything is written.
                int score = int.Parse(s[1]);
                // The new entry is inserted once, before the first stored score it meets or beats,
                // or else after the last.
                if (playerscore >= score && !inserted)
                {
                    inserted = true;
                    // For example, a stored line "AAA 50,BBB 20," with CCC scoring 30 skips AAA,
                    // meets BBB and yields "AAA 50,CCC 30,BBB 20,"; a tie goes ahead of the stored
                    // entry.
                    output += name + " " + playerscore.ToString() + ",";
                    output += highscores.ElementAt(i) + ",";

                }
                else
                {
                    output = output + highscores.ElementAt(i) + ",";
                }


                
            }
            if (!inserted)
            {
                output += name + " " + playerscore.ToString() + ",";
            }
            if (output.Length > 5)
            {
                output.Equals(output.Substring(0, 5));
            }

            
            // Opening the writer by path alone overwrites the file, so the rebuilt line replaces
            // the old one.
            TextWriter tw = new StreamWriter("myfile.txt");

            tw.Write(output, true);
            tw.Close();
            update = true;

        }

        bool EntryCheck(KeyboardState ks)
        {
            Keys[] current_keys = ks.GetPressedKeys();
            Keys[] previous_keys = prevKS.GetPressedKeys();
            // With no key down there is no entry; otherwise a press counts when nothing was down
            // last frame or when the first listed key changed.
            if (current_keys.Length == 0)
            {

                return false;
            }
            else if (previous_keys.Length == 0)
            {
                return true;
            }


            else if (current_keys[0] == previous_keys[0])
            {
                return false;
            }
            else
            {
                return true;
            }

           
            
        }


        public override void Update(GameTime gameTime)
        {
            KeyboardState ks = Keyboard.GetState();
            if (EntryCheck(ks))
            {
                // Only letter keys are taken, whose enum name is their one character.
                Keys key = ks.GetPressedKeys()[0];
                if (name.Length < 3 && key >= Keys.A && key <= Keys.Z)
                {
                    name += key;
                }

                // This is checked after the append, so the press that adds the third letter
                // triggers the write; setScore must be called before then for its score to be
                // stored.
                if (name.Length == 3 && !update)
                {
                    updateHighScores();
                }

              

            }
            prevKS = ks;
        }

        public override void Draw()
        {
            spritebatch.Begin();
            spritebatch.Draw(background, new Rectangle(0, 0, background.Width, background.Height), Color.LightSalmon);
            spritebatch.End();
            spacefont.DrawLetters("You Escaped From Space", 100, 50);
            spacefont.DrawLetters("Enter your name:", 50, 150);
            spacefont.DrawLetters(name, 100, 250);
            

        }
    }
}
