// Stand-in for the air-con monitor, which is not here. It opens a raw pseudo-terminal, links its
// slave side at the path it is given, and answers the program's 65-byte reports there from its own
// state, as the device would. It runs until its standard input ends (Ctrl+D) or Ctrl+C.
//
// Usage: mono DeviceStandIn.exe [path] [name=value ...]
// The path defaults to /dev/hidraw0. Values are decimal or 0x-prefixed hex; the names are
// starthour, startminute, endhour, endminute (BCD), motion, temp, tempcheck, light, door (the
// nine configuration bytes), major, minor, battery, temperature and lightreading.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace DeviceStandIn
{
    static class Program
    {
        const int O_RDWR = 2, O_NOCTTY = 0x100, TCSANOW = 0;

        [DllImport("libc")] static extern int posix_openpt(int flags);
        [DllImport("libc")] static extern int grantpt(int fd);
        [DllImport("libc")] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);
        [DllImport("libc")] static extern int open(string path, int flags);
        [DllImport("libc")] static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")] static extern int tcsetattr(int fd, int action, byte[] termios);
        [DllImport("libc")] static extern IntPtr read(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")] static extern IntPtr write(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")] static extern int symlink(string target, string link);

        static readonly Dictionary<string, byte> State = new Dictionary<string, byte>
        {
            { "starthour", 0x08 }, { "startminute", 0x00 }, { "endhour", 0x18 }, { "endminute", 0x00 },
            { "motion", 0x8F }, { "temp", 0x96 }, { "tempcheck", 0x1E }, { "light", 0x85 }, { "door", 0x83 },
            { "major", 1 }, { "minor", 0 }, { "battery", 100 }, { "temperature", 22 }, { "lightreading", 1 },
        };

        static readonly string[] ConfigurationNames =
            { "starthour", "startminute", "endhour", "endminute", "motion", "temp", "tempcheck", "light", "door" };

        static int Main(string[] args)
        {
            string path = "/dev/hidraw0";
            foreach (string arg in args)
            {
                string[] pair = arg.Split('=');
                if (pair.Length == 1)
                    path = arg;
                else if (State.ContainsKey(pair[0]))
                    State[pair[0]] = Convert.ToByte(pair[1], pair[1].StartsWith("0x") ? 16 : 10);
                else
                {
                    Console.Error.WriteLine("Unknown setting: " + pair[0]);
                    return 2;
                }
            }

            int master = posix_openpt(O_RDWR | O_NOCTTY);
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
            {
                Console.Error.WriteLine("No pseudo-terminal can be opened");
                return 1;
            }
            string slavePath = Marshal.PtrToStringAnsi(ptsname(master));
            // The slave stays open here, so its raw mode holds while the program opens and closes it.
            int slave = open(slavePath, O_RDWR | O_NOCTTY);
            byte[] termios = new byte[256];
            tcgetattr(slave, termios);
            cfmakeraw(termios);
            tcsetattr(slave, TCSANOW, termios);
            if (symlink(slavePath, path) != 0)
            {
                Console.Error.WriteLine("Cannot link " + path + " (is another stand-in running?)");
                return 1;
            }

            Thread answering = new Thread(() => Answer(master));
            answering.IsBackground = true;
            answering.Start();
            Console.CancelKeyPress += (sender, e) => { File.Delete(path); };
            Console.WriteLine("Device stand-in at " + path + "; Ctrl+D or Ctrl+C stops it");
            Console.In.ReadToEnd();
            File.Delete(path);
            return 0;
        }

        static void Answer(int master)
        {
            byte[] report = new byte[65];
            while (true)
            {
                int received = 0;
                while (received < report.Length)
                {
                    byte[] chunk = new byte[report.Length - received];
                    int count = (int)read(master, chunk, (IntPtr)chunk.Length);
                    if (count <= 0)
                        return;
                    Array.Copy(chunk, 0, report, received, count);
                    received += count;
                }
                byte[] reply = Reply(report);
                write(master, reply, (IntPtr)reply.Length);
            }
        }

        // A report is [report id, command, data ...]; the reply holds the report id in byte 0, the
        // reply id in byte 6 and its data from byte 7.
        static byte[] Reply(byte[] report)
        {
            byte[] reply = new byte[65];
            byte[] data = new byte[0];
            reply[0] = report[0];
            reply[6] = (byte)(report[1] + 1);
            switch (report[1])
            {
                case 0x3E:
                    data = Array.ConvertAll(ConfigurationNames, name => State[name]);
                    break;
                case 0x3A:
                    if (!ValidTime(report[2], report[3]) || !ValidTime(report[4], report[5]))
                        return Error(reply, 2);
                    Store(report, 2, 0, 4);
                    break;
                case 0x3C:
                    if (!ValidSettings(report[2], report[3], report[4], report[5], report[6]))
                        return Error(reply, 2);
                    Store(report, 2, 4, 5);
                    break;
                case 0x40:
                    data = new byte[] { State["major"], State["minor"] };
                    break;
                case 0x42:
                    data = new byte[] { State["battery"], State["temperature"], State["lightreading"] };
                    break;
                case 0x44:
                    DateTime now = DateTime.Now;
                    data = new byte[] { Bcd(now.Hour), Bcd(now.Minute), Bcd(now.Second) };
                    break;
                default:
                    return Error(reply, 1);
            }
            data.CopyTo(reply, 7);
            return reply;
        }

        static byte[] Error(byte[] reply, byte code)
        {
            reply[6] = 0xFF;
            reply[7] = code;
            return reply;
        }

        static void Store(byte[] report, int from, int firstName, int count)
        {
            for (int i = 0; i < count; i++)
                State[ConfigurationNames[firstName + i]] = report[from + i];
        }

        static byte Bcd(int value)
        {
            return (byte)((value / 10) * 16 + value % 10);
        }

        // The hour and minute limits are compared in raw BCD, as the program reads them.
        static bool ValidTime(byte hour, byte minute)
        {
            return hour < 0x24 && minute < 0x5A;
        }

        // The values that the program's configuration page accepts without marking them red.
        static bool ValidSettings(byte motion, byte temp, byte tempCheck, byte light, byte door)
        {
            bool validMotion = Array.IndexOf(new byte[] { 0x00, 0x0F, 0x1E, 0x3C, 0x80, 0x8F, 0x9E, 0xBC }, motion) >= 0;
            bool validTemp = (temp >= 0x26 || (temp >= 0x0A && temp <= 0x1E)) && tempCheck >= 0x0A && tempCheck <= 0x1E;
            bool validLight = (light >= 0x80 && light < 0x8A) || light < 0x0A;
            bool validDoor = (door >= 0x80 && door < 0x86) || door < 0x06;
            return validMotion && validTemp && validLight && validDoor;
        }
    }
}
