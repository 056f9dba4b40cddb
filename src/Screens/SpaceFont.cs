/*
 * Draws text on screen from one texture per glyph instead of a sprite font. The constructor loads
 * ten digit textures and twenty-six letter textures through the content manager into two lists
 * whose positions match the glyph they show. The two draw methods turn each character of a string
 * into a list index and draw that texture with the shared sprite batch. Each draw call opens and
 * closes its own sprite batch pass, so it has to be made outside any Begin/End pair on the same
 * batch, and glyphs advance by a fixed 35-pixel step on a single row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SpaceEscape.Screens
{
    class SpaceFont
    {
        /// <summary>
        /// Shared by both draw methods; each call wraps its draws in its own Begin and End on this
        /// batch.
        /// </summary>
        private SpriteBatch spritebatch;
        /// <summary>
        /// Used only while the constructor's load calls run; the draw methods never touch it.
        /// </summary>
        private ContentManager contentmanager;
        /// <summary>
        /// Holds the digit textures in value order, so index 0 is the zero glyph and index 9 the
        /// nine glyph; DrawNumbers relies on this order.
        /// </summary>
        private List<Texture2D> numbers;
        /// <summary>
        /// Holds the letter textures in alphabetical order, index 0 for a through 25 for z, which
        /// DrawLetters depends on.
        /// </summary>
        private List<Texture2D> letters;

        /// <summary>
        /// Needs a sprite batch and content manager that are ready to use; all loading happens
        /// here, so a missing asset makes construction throw rather than a later draw.
        /// </summary>
        public SpaceFont(SpriteBatch sb, ContentManager cm)
        {
            this.spritebatch = sb;
            this.contentmanager = cm;

            // Each list is created just before it is filled, since the load methods call Add and
            // would fail on an unset list.
            numbers = new List<Texture2D>();
            LoadNumbers();

            letters = new List<Texture2D>();
            LoadLetters();
        }


        /// <summary>
        /// Public, so it can be called again; a second call appends ten more entries after the
        /// first set, and because DrawNumbers reads fixed indices 0 to 9 it keeps using the first
        /// set.
        /// </summary>
        public void LoadNumbers()
        {
            // Add order is what gives each texture its index; inserting or reordering a line here
            // shifts which glyph every later digit draws.
            numbers.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/zero"));
            numbers.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/one"));
            numbers.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/two"));
            numbers.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/three"));
            numbers.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/four"));
            numbers.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/five"));
            numbers.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/six"));
            numbers.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/seven"));
            numbers.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/eight"));
            numbers.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/nine"));
        }

        /// <summary>
        /// Same pattern as LoadNumbers with twenty-six entries; a second call appends after index
        /// 25, where the draw code never reads.
        /// </summary>
        public void LoadLetters()
        {
            // The a-to-z order must be kept so that each index equals the letter's place in the
            // alphabet minus one.
            letters.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/a"));
            letters.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/b"));
            letters.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/c"));
            letters.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/d"));
            letters.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/e"));
            letters.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/f"));
            letters.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/g"));
            letters.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/h"));
            letters.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/i"));
            letters.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/j"));
            letters.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/k"));
            letters.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/l"));
            letters.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/m"));
            letters.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/n"));
            letters.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/o"));
            letters.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/p"));
            letters.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/q"));
            letters.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/r"));
            letters.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/s"));
            letters.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/t"));
            letters.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/u"));
            letters.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/v"));
            letters.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/w"));
            letters.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/x"));
            letters.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/y"));
            letters.Add(contentmanager.Load<Texture2D>("Sprites/Fonts/z"));

        }

        /// <summary>
        /// Draws only the digit characters of output, left to right from (x, y), at each texture's
        /// own size. A null output throws at ToCharArray; an empty one still opens and closes the
        /// batch but draws nothing.
        /// </summary>
        public void DrawNumbers(string output, int x, int y)
        {
            // Opening the batch here means the caller must not already be inside a Begin on the
            // same batch, as SpriteBatch throws when Begin is called twice without End.
            spritebatch.Begin();
            
            char[] characters = output.ToCharArray();
            // Fixed step between glyph positions, not the texture width; a texture wider than 35
            // pixels overlaps the next glyph and a narrower one leaves a gap.
            int number_width = 35;
            // Zero, so y + (i * row) stays at y and every glyph lands on the same line.
            int row = 0;
            // The position comes from i, the index in the whole string: for "42" at (100, 50), '4'
            // goes to (100, 50) and '2' to (135, 50).
            for (int i = 0; i < characters.Length; i += 1)
            {
                char j = characters[i];
                // Each branch maps a digit character to the list index of the same value; any
                // other character matches no branch and draws nothing, but still takes a slot, so
                // "4 2" at x = 100 puts '4' at 100, nothing at 135 and '2' at 170.
                if (j == '0')
                {
                    // The destination rectangle uses the texture's own width and height, so the
                    // glyph draws unscaled, and Color.White leaves its colours untinted.
                    spritebatch.Draw(numbers.ElementAt(0), new Rectangle(x + (i * number_width), y + (i * row), numbers.ElementAt(0).Width, numbers.ElementAt(0).Height), Color.White);
                }
                else if (j == '1')
                {
                    spritebatch.Draw(numbers.ElementAt(1), new Rectangle(x + (i * number_width), y + (i * row), numbers.ElementAt(1).Width, numbers.ElementAt(1).Height), Color.White);
                }
                else if (j == '2')
                {
                    spritebatch.Draw(numbers.ElementAt(2), new Rectangle(x + (i * number_width), y + (i * row), numbers.ElementAt(2).Width, numbers.ElementAt(2).Height), Color.White);
                }
                else if (j == '3')
                {
                    spritebatch.Draw(numbers.ElementAt(3), new Rectangle(x + (i * number_width), y + (i * row), numbers.ElementAt(3).Width, numbers.ElementAt(3).Height), Color.White);
                }
                else if (j == '4')
                {
                    spritebatch.Draw(numbers.ElementAt(4), new Rectangle(x + (i * number_width), y + (i * row), numbers.ElementAt(4).Width, numbers.ElementAt(4).Height), Color.White);
                }
                else if (j == '5')
                {
                    spritebatch.Draw(numbers.ElementAt(5), new Rectangle(x + (i * number_width), y + (i * row), numbers.ElementAt(5).Width, numbers.ElementAt(5).Height), Color.White);
                }
                else if (j == '6')
                {
                    spritebatch.Draw(numbers.ElementAt(6), new Rectangle(x + (i * number_width), y + (i * row), numbers.ElementAt(6).Width, numbers.ElementAt(6).Height), Color.White);
                }
                else if (j == '7')
                {
                    spritebatch.Draw(numbers.ElementAt(7), new Rectangle(x + (i * number_width), y + (i * row), numbers.ElementAt(7).Width, numbers.ElementAt(7).Height), Color.White);
                }
                else if (j == '8')
                {
                    spritebatch.Draw(numbers.ElementAt(8), new Rectangle(x + (i * number_width), y + (i * row), numbers.ElementAt(8).Width, numbers.ElementAt(8).Height), Color.White);
                }
                else if (j == '9')
                {
                    spritebatch.Draw(numbers.ElementAt(9), new Rectangle(x + (i * number_width), y + (i * row), numbers.ElementAt(9).Width, numbers.ElementAt(9).Height), Color.White);
                }
            }

            // Ends the pass opened above so the queued draws are submitted; another Begin on this
            // batch is allowed only after this.
            spritebatch.End();
        }

        /// <summary>
        /// Draws only the letters of output, treating upper and lower case alike, with the same
        /// layout as DrawNumbers: 35-pixel steps from x on row y, native texture size, and a slot
        /// kept for every skipped character. Null and empty input behave as in DrawNumbers.
        /// </summary>
        public void DrawLetters(string output, int x, int y)
        {
            // As in DrawNumbers, this call owns the batch pass, so it must not be nested in
            // another Begin on this batch.
            spritebatch.Begin();

            char[] characters = output.ToCharArray();
            // Same 35-pixel step as DrawNumbers, so letters and digits drawn in separate calls
            // share one grid when the caller offsets x by multiples of 35, for example "ab" at x =
            // 0 followed by digits at x = 70.
            int number_width = 35;
            int row = 0;
            // Digits, spaces and punctuation match no branch below yet still advance i, so "a1b"
            // at x = 0 draws 'a' at 0 and 'b' at 70 with an empty slot at 35.
            for (int i = 0; i < characters.Length; i += 1)
            {
                char j = characters[i];
                // Both cases map to the same index, so 'A' and 'a' draw the same texture.
                if (j == 'a' || j == 'A')
                {
                    // Rectangle size comes from the texture, so letters draw at their own size,
                    // and Color.White keeps their colours as loaded.
                    spritebatch.Draw(letters.ElementAt(0), new Rectangle(x + (i * number_width), y + (i * row), letters.ElementAt(0).Width, letters.ElementAt(0).Height), Color.White);
                }
                else if (j == 'b' || j == 'B')
                {
                    spritebatch.Draw(letters.ElementAt(1), new Rectangle(x + (i * number_width), y + (i * row), letters.ElementAt(1).Width, letters.ElementAt(1).Height), Color.White);
                }
                else if (j == 'c' || j == 'C')
                {
                    spritebatch.Draw(letters.ElementAt(2), new Rectangle(x + (i * number_width), y + (i * row), letters.ElementAt(2).Width, letters.ElementAt(2).Height), Color.White);
                }
                else if (j == 'd' || j == 'D')
                {
                    spritebatch.Draw(letters.ElementAt(3), new Rectangle(x + (i * number_width), y + (i * row), letters.ElementAt(3).Width, letters.ElementAt(3).Height), Color.White);
                }
                else if (j == 'e' || j == 'E')
                {
                    spritebatch.Draw(letters.ElementAt(4), new Rectangle(x + (i * number_width), y + (i * row), letters.ElementAt(4).Width, letters.ElementAt(4).Height), Color.White);
                }
                else if (j == 'f' || j == 'F')
                {
                    spritebatch.Draw(letters.ElementAt(5), new Rectangle(x + (i * number_width), y + (i * row), letters.ElementAt(5).Width, letters.ElementAt(5).Height), Color.White);
                }
                else if (j == 'g' || j == 'G')
                {
                    spritebatch.Draw(letters.ElementAt(6), new Rectangle(x + (i * number_width), y + (i * row), letters.ElementAt(6).Width, letters.ElementAt(6).Height), Color.White);
                }
                else if (j == 'h' || j == 'H')
                {
                    spritebatch.Draw(letters.ElementAt(7), new Rectangle(x + (i * number_width), y + (i * row), letters.ElementAt(7).Width, letters.ElementAt(7).Height), Color.White);
                }
                else if (j == 'i' || j == 'I')
                {
                    spritebatch.Draw(letters.ElementAt(8), new Rectangle(x + (i * number_width), y + (i * row), letters.ElementAt(8).Width, letters.ElementAt(8).Height), Color.White);
                }
                else if (j == 'j' || j == 'J')
                {
                    spritebatch.Draw(letters.ElementAt(9), new Rectangle(x + (i * number_width), y + (i * row), letters.ElementAt(9).Width, letters.ElementAt(9).Height), Color.White);
                }
                else if (j == 'k' || j == 'K')
                {
                    spritebatch.Draw(letters.ElementAt(10), new Rectangle(x + (i * number_width), y + (i * row), letters.ElementAt(10).Width, letters.ElementAt(10).Height), Color.White);
                }
                else if (j == 'l' || j == 'L')
                {
                    spritebatch.Draw(letters.ElementAt(11), new Rectangle(x + (i * number_width), y + (i * row), letters.ElementAt(11).Width, letters.ElementAt(11).Height), Color.White);
                }
                else if (j == 'm' || j == 'M')
                {
                    spritebatch.Draw(letters.ElementAt(12), new Rectangle(x + (i * number_width), y + (i * row), letters.ElementAt(12).Width, letters.ElementAt(12).Height), Color.White);
                }
                else if (j == 'n' || j == 'N')
                {
                    spritebatch.Draw(letters.ElementAt(13), new Rectangle(x + (i * number_width), y + (i * row), letters.ElementAt(13).Width, letters.ElementAt(13).Height), Color.White);
                }
                else if (j == 'o' || j == 'O')
                {
                    spritebatch.Draw(letters.ElementAt(14), new Rectangle(x + (i * number_width), y + (i * row), letters.ElementAt(14).Width, letters.ElementAt(14).Height), Color.White);
                }
                else if (j == 'p' || j == 'P')
                {
                    spritebatch.Draw(letters.ElementAt(15), new Rectangle(x + (i * number_width), y + (i * row), letters.ElementAt(15).Width, letters.ElementAt(15).Height), Color.White);
                }
                else if (j == 'q' || j == 'Q')
                {
                    spritebatch.Draw(letters.ElementAt(16), new Rectangle(x + (i * number_width), y + (i * row), letters.ElementAt(16).Width, letters.ElementAt(16).Height), Color.White);
                }
                else if (j == 'r' || j == 'R')
                {
                    spritebatch.Draw(letters.ElementAt(17), new Rectangle(x + (i * number_width), y + (i * row), letters.ElementAt(17).Width, letters.ElementAt(17).Height), Color.White);
                }
                else if (j == 's' || j == 'S')
                {
                    spritebatch.Draw(letters.ElementAt(18), new Rectangle(x + (i * number_width), y + (i * row), letters.ElementAt(18).Width, letters.ElementAt(18).Height), Color.White);
                }
                else if (j == 't' || j == 'T')
                {
                    spritebatch.Draw(letters.ElementAt(19), new Rectangle(x + (i * number_width), y + (i * row), letters.ElementAt(19).Width, letters.ElementAt(19).Height), Color.White);
                }
                else if (j == 'u' || j == 'U')
                {
                    spritebatch.Draw(letters.ElementAt(20), new Rectangle(x + (i * number_width), y + (i * row), letters.ElementAt(20).Width, letters.ElementAt(20).Height), Color.White);
                }
                else if (j == 'v' || j == 'V')
                {
                    spritebatch.Draw(letters.ElementAt(21), new Rectangle(x + (i * number_width), y + (i * row), letters.ElementAt(21).Width, letters.ElementAt(21).Height), Color.White);
                }
                else if (j == 'w' || j == 'W')
                {
                    spritebatch.Draw(letters.ElementAt(22), new Rectangle(x + (i * number_width), y + (i * row), letters.ElementAt(22).Width, letters.ElementAt(22).Height), Color.White);
                }
                else if (j == 'x' || j == 'X')
                {
                    spritebatch.Draw(letters.ElementAt(23), new Rectangle(x + (i * number_width), y + (i * row), letters.ElementAt(23).Width, letters.ElementAt(23).Height), Color.White);
                }
                else if (j == 'y' || j == 'Y')
                {
                    spritebatch.Draw(letters.ElementAt(24), new Rectangle(x + (i * number_width), y + (i * row), letters.ElementAt(24).Width, letters.ElementAt(24).Height), Color.White);
                }
                else if (j == 'z' || j == 'Z')
                {
                    // Last branch; index 25 is the highest index the letter list holds after one
                    // load.
                    spritebatch.Draw(letters.ElementAt(25), new Rectangle(x + (i * number_width), y + (i * row), letters.ElementAt(25).Width, letters.ElementAt(25).Height), Color.White);
                }
            }


            // Closing the pass submits all queued letter draws; without it the next Begin on this
            // batch would throw.
            spritebatch.End();
        }

    }
}
