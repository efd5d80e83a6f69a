/*
 * Collects key presses on a thread of its own and exposes them as one boolean per key until the
 * game loop clears them. Update blocks in Console.ReadKey, then sets the matching flag while
 * holding a lock on this object. The game loop holds the same lock while it reads the flags and
 * calls Reset. Flags therefore accumulate between frames, and a key pressed several times before a
 * frame counts once.
 */
using System;

namespace Startron
{
    class Input
    {
        // Input fields
        public bool upKey;
        public bool downKey;
        public bool leftKey;
        public bool rightKey;
        public bool enterKey;
        public bool spaceKey;
        public bool escapeKey;

        public bool bKey;
        public bool cKey;
        public bool eKey;
        public bool fKey;
        public bool gKey;
        public bool iKey;
        public bool mKey;
        public bool nKey;
        public bool oKey;
        public bool pKey;
        public bool qKey;
        public bool vKey;

        // Methods
        public void Update(byte mode)
        {
            // The mode is passed by value once, so it never becomes MODE_EXIT here and this loop runs
            // for the life of the process, blocking in ReadKey.
            while (!Console.KeyAvailable || mode != Constant.MODE_EXIT)
            {
                // ReadKey(true) does not echo the key to the console.
                ConsoleKeyInfo keyInfo = Console.ReadKey(true);

                // Waits while the game loop holds the input, so no flag is set between its reads
                // and Reset.
                lock (this)
                switch (keyInfo.Key)
                {
                    // Arrow keys and W, A, S, D set the same four flags, so both sets move the
                    // same way.
                    case ConsoleKey.UpArrow:
                    case ConsoleKey.W:
                        upKey = true;
                        break;
                    case ConsoleKey.DownArrow:
                    case ConsoleKey.S:
                        downKey = true;
                        break;
                    case ConsoleKey.LeftArrow:
                    case ConsoleKey.A:
                        leftKey = true;
                        break;
                    case ConsoleKey.RightArrow:
                    case ConsoleKey.D:
                        rightKey = true;
                        break;

                    case ConsoleKey.B:
                        bKey = true;
                        break;
                    case ConsoleKey.C:
                        cKey = true;
                        break;
                    case ConsoleKey.E:
                        eKey = true;
                        break;
                    case ConsoleKey.F:
                        fKey = true;
                        break;
                    case ConsoleKey.G:
                        gKey = true;
                        break;
                    case ConsoleKey.I:
                        iKey = true;
                        break;
                    case ConsoleKey.M:
                        mKey = true;
                        break;
                    case ConsoleKey.N:
                        nKey = true;
                        break;
                    case ConsoleKey.O:
                        oKey = true;
                        break;
                    case ConsoleKey.P:
                        pKey = true;
                        break;
                    case ConsoleKey.Q:
                        qKey = true;
                        break;
                    case ConsoleKey.V:
                        vKey = true;
                        break;

                    case ConsoleKey.Enter:
                        enterKey = true;
                        break;
                    case ConsoleKey.Spacebar:
                        spaceKey = true;
                        break;
                    case ConsoleKey.Escape:
                        escapeKey = true;
                        break;

                    default:
                        // Keys without a flag are ignored unless Caps Lock and Num Lock are both
                        // on, in which case their character is written to the console.
                        // Console.CapsLock and Console.NumberLock are only supported on Windows.
                        if (Console.CapsLock && Console.NumberLock)
                            Console.WriteLine(keyInfo.KeyChar);
                        break;
                }
            }
        }

        public void Reset()
        {
            // Clears every flag in one chained assignment. A flag added above must be added here
            // too, or it would stay true across frames.
            upKey = downKey = leftKey = rightKey = enterKey = spaceKey = escapeKey =
                bKey = cKey = eKey = fKey = gKey = iKey = mKey = nKey = oKey = pKey = qKey = vKey =
                false;
        }
    }
}
