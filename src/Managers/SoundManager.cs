/*
 * Loads twenty sound effects and keeps one playback instance of each, at the list positions that
 * the public static index fields name. Callers can queue indices with AddSound and later flush
 * them all with PlayAll, or start and stop one sound at once with Play and Stop. Every public
 * method ignores an index outside the list. Because each effect has a single instance, a sound
 * cannot overlap another playback of itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;

namespace SpaceEscape.Managers
{
    class SoundManager
    {

        //Sound Indices
        public static int bouncy1 = 0, bouncy2 = 1,
            coolsound1 = 2, coolsound2 = 3,
            death1 = 4, death2 = 5,
            explosion1 = 6, explosion2 = 7,
            fallingguy = 8,
            jump1 = 9, jump2 = 10,
            platformhit1 = 11, platformhit2 = 12, platformhit3 = 13,
            powerup1 = 14, powerup2 = 15,
            propulsion1 = 16, propulsion2 = 17, propulsion3 = 18, propulsion4 = 19;

        /// <summary>
        /// Position in this list is the sound's index, fixed by the order of the Add calls in
        /// loadSounds.
        /// </summary>
        private List<SoundEffectInstance> sounds;

        /// <summary>
        /// Indices waiting for the next PlayAll, in the order they were added; the same index may
        /// appear more than once.
        /// </summary>
        private Queue<int> plays;

        public SoundManager(ContentManager cm)
        {
            sounds = new List<SoundEffectInstance>();
            plays = new Queue<int>();

            loadSounds(cm);


        }

        /// <summary>
        /// The order of these Add calls must match the static index fields: inserting or removing a
        /// line shifts every later index, so the fields would then point at the wrong sounds.
        /// </summary>
        private void loadSounds(ContentManager cm)
        {
            sounds.Add(cm.Load<SoundEffect>("Sounds/bouncy1").CreateInstance());         //0
            sounds.Add(cm.Load<SoundEffect>("Sounds/bouncy2").CreateInstance());         //1
            sounds.Add(cm.Load<SoundEffect>("Sounds/coolsound1").CreateInstance());      //2
            sounds.Add(cm.Load<SoundEffect>("Sounds/coolsound2").CreateInstance());      //3
            sounds.Add(cm.Load<SoundEffect>("Sounds/death1").CreateInstance());          //4
            sounds.Add(cm.Load<SoundEffect>("Sounds/death2").CreateInstance());          //5
            sounds.Add(cm.Load<SoundEffect>("Sounds/explosion1").CreateInstance());      //6
            sounds.Add(cm.Load<SoundEffect>("Sounds/explosion2").CreateInstance());      //7
            sounds.Add(cm.Load<SoundEffect>("Sounds/fallingguy1").CreateInstance());     //8
            sounds.Add(cm.Load<SoundEffect>("Sounds/jump1").CreateInstance());           //9
            sounds.Add(cm.Load<SoundEffect>("Sounds/jump2").CreateInstance());           //10
            sounds.Add(cm.Load<SoundEffect>("Sounds/platform_hit1").CreateInstance());   //11
            sounds.Add(cm.Load<SoundEffect>("Sounds/platform_hit2").CreateInstance());   //12
            sounds.Add(cm.Load<SoundEffect>("Sounds/platform_hit3").CreateInstance());   //13
            sounds.Add(cm.Load<SoundEffect>("Sounds/powerup1").CreateInstance());        //14
            sounds.Add(cm.Load<SoundEffect>("Sounds/powerup2").CreateInstance());        //15
            sounds.Add(cm.Load<SoundEffect>("Sounds/propulsion1").CreateInstance());     //16
            sounds.Add(cm.Load<SoundEffect>("Sounds/propulsion2").CreateInstance());     //17
            sounds.Add(cm.Load<SoundEffect>("Sounds/propulsion3").CreateInstance());     //18
            sounds.Add(cm.Load<SoundEffect>("Sounds/propulsion4").CreateInstance());     //19

            //Set Volume for all the sounds
            for (int i = 0; i < sounds.Count; i++)
            {
                // Every instance starts at a quarter of full volume.
                sounds[i].Volume = 0.25f;
            }
            //some actually different stuff
            sounds[SoundManager.propulsion3].Pitch = 0.3f;
            // The per-sound overrides come after the loop so that it does not reset them:
            // propulsion3 plays at a raised pitch and coolsound2 at full volume.
            sounds[SoundManager.coolsound2   ].Volume = 1;
        }

        public void AddSound(int sound)
        {
            // An out-of-range index is dropped silently instead of being queued, so PlayAll never
            // indexes past the list.
            if (sound >= 0 && sound < sounds.Count)
            {
                plays.Enqueue(sound);
            }
        }

        //Call PlayAll() to play the sounds that have been added since the last time the function was used
        public void PlayAll()
        {
            // Drains the queue first-in first-out, so it is empty afterwards and a second call
            // plays nothing until more sounds are added.
            while (plays.Count > 0)
                sounds[plays.Dequeue()].Play();
        }

        //Alternatively, you can play a certain sound by just calling this
        public void Play(int sound)
        {
            // The same bounds check as AddSound applies, so a bad index does nothing.
            if (sound >= 0 && sound < sounds.Count)
                sounds[sound].Play();
        }
        /// <summary>
        /// Stops only this sound's single instance; sounds still waiting in the queue are not
        /// removed.
        /// </summary>
        public void Stop(int sound)
        {
            if (sound >= 0 && sound < sounds.Count)
                sounds[sound].Stop();
        }
    }
}
