using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using SpaceEscape.Controls;
using Xunit;

namespace SpaceEscape.Tests
{
    [CollectionDefinition("game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }

    /// <summary>
    /// One real SpaceEscape.Game for the whole run, on a thread of its own, because its GL context
    /// belongs to the thread that made it. After its first RunOneFrame, each frame calls its
    /// Update and Draw with exactly one 60th of a second more game time, so that a slow machine
    /// does not put catch-up updates between a test's frames. Keys are pressed through MonoGame's
    /// own key list, which Keyboard.GetState reads.
    /// </summary>
    public class GameFixture : IDisposable
    {
        private readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        private readonly Thread thread;
        private List<Keys> keys;
        private GameTime time = new GameTime();

        internal SpaceEscape.Game Game { get; private set; }
        internal ScreenManager Manager { get; private set; }

        public GameFixture()
        {
            thread = new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) action(); });
            thread.Start();
            Run(() =>
            {
                Game = new SpaceEscape.Game();
                Game.RunOneFrame();
                keys = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            });
        }

        /// <summary>
        /// Runs on the game's thread and rethrows here what it throws.
        /// </summary>
        public void Run(Action action)
        {
            ExceptionDispatchInfo error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try { action(); }
                    catch (Exception e) { error = ExceptionDispatchInfo.Capture(e is TargetInvocationException ? e.InnerException : e); }
                    done.Set();
                });
                done.Wait();
            }
            error?.Throw();
        }

        /// <summary>
        /// Runs the game's LoadContent again, for a new sprite batch and ScreenManager, so a test
        /// starts on the title whatever the one before left.
        /// </summary>
        internal ScreenManager Restart()
        {
            Run(() =>
            {
                keys.Clear();
                Call("LoadContent");
                Manager = Get<ScreenManager>(Game, "screenManager");
            });
            return Manager;
        }

        /// <summary>
        /// Restarts and presses Enter on the title, leaving the play screen's first frame run.
        /// </summary>
        internal Screens.PlayScreen StartLevel()
        {
            Restart();
            Tap(Keys.Enter);
            return Get<Screens.PlayScreen>(Manager, "playscreen");
        }

        public void Frames(int count)
        {
            Run(() =>
            {
                for (int i = 0; i < count; i++)
                {
                    time = new GameTime(time.TotalGameTime + Game.TargetElapsedTime, Game.TargetElapsedTime);
                    Call("Update");
                    Call("Draw");
                }
            });
        }

        /// <summary>
        /// Calls one of the game's protected methods, with the frame's time where it takes one.
        /// </summary>
        private void Call(string method)
        {
            MethodInfo info = typeof(Game).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic);
            info.Invoke(Game, info.GetParameters().Length == 0 ? null : new object[] { time });
        }

        /// <summary>
        /// Holds the key down for one frame; it stays down until Release.
        /// </summary>
        public void Press(Keys key)
        {
            Run(() => keys.Add(key));
            Frames(1);
        }

        public void Release(Keys key)
        {
            Run(() => keys.Remove(key));
            Frames(1);
        }

        /// <summary>
        /// Holds the key for three frames, as a quick press by hand lasts.
        /// </summary>
        public void Tap(Keys key)
        {
            Press(key);
            Frames(2);
            Release(key);
        }

        /// <summary>
        /// Reads a private field, declared on the object's class or a base class.
        /// </summary>
        internal static T Get<T>(object owner, string name)
        {
            return (T)Field(owner, name).GetValue(owner);
        }

        internal static void Set(object owner, string name, object value)
        {
            Field(owner, name).SetValue(owner, value);
        }

        private static FieldInfo Field(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null)
                {
                    return field;
                }
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public void Dispose()
        {
            Run(() => Game.Dispose());
            work.CompleteAdding();
            thread.Join();
        }
    }
}
