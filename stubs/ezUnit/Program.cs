// Stand-in for the wheel drive unit, a device that is not rebuilt here: a plain peer on the
// unit's end of a pseudo-terminal pair that answers the frames of ezRequestBuilder as DecodeAck
// expects, plain and session. It keeps its values in memory, keyed by (peripheral, idx, ssIdx),
// starts from a text file ("e_RoueMSP 255/1 07": a key and its bytes a line) and prints each
// frame it served. A read of a key it doesn't hold gets no answer.
// Usage: mono ezUnit.exe <unit-side tty> <values file>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using braroRia.norbeLor;

namespace ezUnit
{
    class Program
    {
        static Dictionary<string, byte[]> values = new Dictionary<string, byte[]>();
        static Stream input;
        static Stream output;

        static void Main(string[] args)
        {
            foreach (string text in File.ReadAllLines(args[1]))
            {
                string[] words = text.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length < 3 || words[0].StartsWith("#"))
                    continue;
                values[words[0] + " " + words[1]] = words.Skip(2).Select(w => Convert.ToByte(w, 16)).ToArray();
            }
            // One stream a direction: a shared one writes back the byte that its buffer last read.
            input = new FileStream(args[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            output = new FileStream(args[0], FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            Console.WriteLine("unit ready on " + args[0] + " with " + values.Count + " values");
            while (true)
                Serve();
        }

        static byte ReadByte()
        {
            int b = input.ReadByte();
            if (b < 0)
                throw new EndOfStreamException();
            return (byte)b;
        }

        /// <summary>
        /// Reads one frame, cut by its length byte: it counts the bytes after itself.
        /// </summary>
        static void Serve()
        {
            if (ReadByte() != 0xaa)
                return;
            List<byte> frame = new List<byte> { 0xaa, ReadByte() };
            while (frame.Count < frame[1] + 2)
                frame.Add(ReadByte());
            byte[] answer;
            if (frame[2] == 0x08)
            {
                byte sum = 0;
                for (int i = 2; i < frame.Count - 1; i++)
                    sum += frame[i];
                if (sum != frame[frame.Count - 1])
                {
                    Console.WriteLine("bad checksum, ignored");
                    return;
                }
                answer = Handle(frame, 9);
                if (answer == null)
                    return;
                List<byte> reply = new List<byte> { 0xaa, (byte)(answer.Length + 5), 0x01, frame[3], 0x00, (byte)answer.Length };
                reply.AddRange(answer);
                byte check = 0;
                for (int i = 2; i < reply.Count; i++)
                    check += reply[i];
                reply.Add(check);
                answer = reply.ToArray();
            }
            else
            {
                answer = Handle(frame, 2);
                if (answer == null)
                    return;
                answer = new byte[] { 0xaa, (byte)answer.Length }.Concat(answer).ToArray();
            }
            output.Write(answer, 0, answer.Length);
            output.Flush();
        }

        /// <summary>
        /// Serves the command at frame[at] (01 read, 02 write, 03 write without ack) and returns
        /// the answer's inner bytes, or null when nothing is to be sent back.
        /// </summary>
        static byte[] Handle(List<byte> frame, int at)
        {
            byte command = frame[at];
            int size = frame[at + 6];
            string key = (ezDicoPeriph)frame[at + 2] + " " + ((frame[at + 3] << 8) | frame[at + 4]) + "/" + frame[at + 5];
            byte[] data;
            switch (command)
            {
                case 0x01:
                    if (!values.TryGetValue(key, out data))
                    {
                        Console.WriteLine("unknown " + key);
                        return null;
                    }
                    Array.Resize(ref data, size);
                    Console.WriteLine("read " + key + " " + Hex(data));
                    return new byte[] { 0x41, (byte)size }.Concat(data).ToArray();
                case 0x02:
                case 0x03:
                    data = frame.Skip(at + 7).Take(size).ToArray();
                    values[key] = data;
                    Console.WriteLine((command == 0x02 ? "write " : "write-noack ") + key + " " + Hex(data));
                    return command == 0x02 ? new byte[] { 0x42, 0x00 } : null;
                default:
                    Console.WriteLine("unknown command " + command.ToString("x2"));
                    return null;
            }
        }

        static string Hex(byte[] data)
        {
            return string.Join(" ", data.Select(b => b.ToString("x2")));
        }
    }
}
