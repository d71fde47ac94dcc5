// A simulated actuator controller standing in for the device (the Modbus RTU slave the program
// talks to). It keeps coils, discrete inputs and holding registers for every address, starts from
// ActuatorController.xml beside the assembly, answers FC01/02/03/05/08/15/16 and does the minimum
// the program's sequences need: excitation and brake status follow their coils, a test drive
// (coil 26 with position-select coils 16-23) or a direct command (block at 0x9102, start at 0x9100)
// moves the current position (0x9000) to its target with BUSY, then sets in-position; a reset
// pulse (coil 27) stops and clears alarms. Time advances SecondsPerRequest with every request, so a
// move ends after a number of polls and tests need no waiting. Tests reach it via Instance.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using SELLEZO.Serial.Modbus;

namespace SELLEZO.Simulation
{
    public class ActuatorController
    {
        static readonly Lazy<ActuatorController> instance = new Lazy<ActuatorController>(() => new ActuatorController());
        readonly object sync = new object();
        readonly ushort[] registers = new ushort[0x10000];
        readonly bool[] coils = new bool[0x10000];
        readonly bool[] inputs = new bool[0x10000];
        bool moving;
        bool inPosition;
        int target;
        int speed;
        bool lastDrive;
        bool lastReset;
        int lastCommand;

        public ActuatorController()
        {
            Load();
        }

        /// <summary>The one controller every port reaches.</summary>
        public static ActuatorController Instance => instance.Value;

        public byte StationAddress { get; set; }

        /// <summary>True: nothing answers, as with a pulled cable.</summary>
        public bool Silent { get; set; }

        /// <summary>Simulated time that passes with each request.</summary>
        public double SecondsPerRequest { get; set; } = 0.05;

        public bool IsMoving => moving;

        /// <summary>Clears everything and loads the starting values from the data file.</summary>
        public void Load()
        {
            var file = new[] { AppDomain.CurrentDomain.BaseDirectory, Path.GetDirectoryName(new Uri(typeof(ActuatorController).Assembly.CodeBase).LocalPath) }
                .Select(dir => Path.Combine(dir, "Modbus", "ActuatorController.xml")).FirstOrDefault(File.Exists)
                ?? throw new FileNotFoundException("Modbus/ActuatorController.xml not found beside the program");
            var doc = new XmlDocument();
            doc.Load(file);
            lock (sync)
            {
                Array.Clear(registers, 0, registers.Length);
                Array.Clear(coils, 0, coils.Length);
                Array.Clear(inputs, 0, inputs.Length);
                moving = inPosition = lastDrive = lastReset = false;
                lastCommand = 0;
                StationAddress = byte.Parse(doc.DocumentElement.GetAttribute("Station"));
                foreach (XmlElement item in doc.DocumentElement.SelectNodes("*"))
                {
                    int address = (int)ParseNumber(item.GetAttribute("Address"));
                    switch (item.Name)
                    {
                        case "Word":
                            registers[address] = (ushort)ParseNumber(item.GetAttribute("Value"));
                            break;
                        case "DWord":
                            WriteDWord(address, (int)ParseNumber(item.GetAttribute("Value")));
                            break;
                        case "Text":
                            var bytes = System.Text.Encoding.ASCII.GetBytes(item.GetAttribute("Value"));
                            for (int i = 0; i < bytes.Length; i++)
                            {
                                registers[address + i / 2] |= (ushort)(i % 2 == 0 ? bytes[i] << 8 : bytes[i]);
                            }
                            break;
                    }
                }
                Evaluate();
            }
        }

        public ushort ReadRegister(int address)
        {
            lock (sync)
            {
                return registers[address];
            }
        }

        public void WriteRegister(int address, ushort value)
        {
            lock (sync)
            {
                registers[address] = value;
                Evaluate();
            }
        }

        /// <summary>Signed double word, high word at the lower address.</summary>
        public int ReadDWord(int address)
        {
            lock (sync)
            {
                return registers[address] << 16 | registers[address + 1];
            }
        }

        public void WriteDWord(int address, int value)
        {
            lock (sync)
            {
                registers[address] = (ushort)(value >> 16);
                registers[address + 1] = (ushort)value;
            }
        }

        /// <summary>Sets a coil as a write from the host does.</summary>
        public void WriteCoil(int address, bool value)
        {
            lock (sync)
            {
                coils[address] = value;
                Evaluate();
            }
        }

        public bool ReadCoil(int address)
        {
            lock (sync)
            {
                return coils[address];
            }
        }

        public bool ReadInput(int address)
        {
            lock (sync)
            {
                return inputs[address];
            }
        }

        /// <summary>Answers one RTU request; null when it is not for this station or broken.</summary>
        public byte[] Transact(byte[] request)
        {
            lock (sync)
            {
                if (Silent || request.Length < 4 || request[0] != StationAddress || !Crc16.Check(request))
                {
                    return null;
                }
                var reply = request.Take(2).ToList();
                int address = request.Length > 3 ? request[2] << 8 | request[3] : 0;
                int count = request.Length > 5 ? request[4] << 8 | request[5] : 0;
                try
                {
                    Handle(request, reply, address, count);
                }
                catch (IndexOutOfRangeException)
                {
                    // Range past the end or data shorter than the count: illegal data value.
                    reply = new[] { request[0], (byte)(request[1] | 0x80), (byte)3 }.ToList();
                }
                Step();
                Evaluate();
                return Crc16.Append(reply);
            }
        }

        void Handle(byte[] request, List<byte> reply, int address, int count)
        {
            if ((request[1] == 0x03 && count > 125) || (request[1] == 0x10 && request[6] != count * 2))
            {
                throw new IndexOutOfRangeException();
            }
            switch (request[1])
            {
                case 0x01:
                case 0x02:
                    var bits = request[1] == 0x01 ? coils : inputs;
                    reply.Add((byte)((count + 7) / 8));
                    reply.AddRange(Crc16.PackBits(bits.Skip(address).Take(count).ToList(), count));
                    break;
                case 0x03:
                    reply.Add((byte)(count * 2));
                    for (int i = 0; i < count; i++)
                    {
                        reply.Add((byte)(registers[address + i] >> 8));
                        reply.Add((byte)registers[address + i]);
                    }
                    break;
                case 0x05:
                    coils[address] = request[4] == 0xFF;
                    reply.AddRange(request.Skip(2).Take(4));
                    break;
                case 0x0F:
                    for (int i = 0; i < count; i++)
                    {
                        coils[address + i] = (request[7 + i / 8] >> (i % 8) & 1) != 0;
                    }
                    reply.AddRange(request.Skip(2).Take(4));
                    break;
                case 0x10:
                    for (int i = 0; i < count; i++)
                    {
                        registers[address + i] = (ushort)(request[7 + 2 * i] << 8 | request[8 + 2 * i]);
                    }
                    if (address <= 0x9100 && 0x9100 < address + count)
                    {
                        // Every write of the start word is a new command, even of the same value.
                        lastCommand = 0;
                    }
                    reply.AddRange(request.Skip(2).Take(4));
                    break;
                case 0x08:
                    reply.AddRange(request.Skip(2).Take(request.Length - 4));
                    break;
                default:
                    reply[1] |= 0x80;
                    reply.Add(1);
                    break;
            }
        }

        /// <summary>Moves the position toward the target by one request's time.</summary>
        void Step()
        {
            if (!moving)
            {
                return;
            }
            int position = ReadDWord(0x9000);
            int delta = (int)Math.Max(1, speed * 100 * SecondsPerRequest);
            position = target > position ? Math.Min(target, position + delta) : Math.Max(target, position - delta);
            WriteDWord(0x9000, position);
            if (position == target)
            {
                moving = false;
                inPosition = true;
            }
        }

        /// <summary>Commands on their edges, then the status inputs from coils and state.</summary>
        void Evaluate()
        {
            if (coils[27] && !lastReset)
            {
                moving = inPosition = false;
                Array.Clear(registers, 0x380, 4);
                registers[0x9100] &= 0x00FF;
            }
            bool alarm = registers.Skip(0x380).Take(4).Any(word => word != 0);
            bool excited = coils[25] && coils[48] && !alarm;
            bool permitted = coils[28] && excited;
            int command = registers[0x9100] >> 8;
            if (!excited)
            {
                moving = false;
            }
            else if (coils[26] && !lastDrive)
            {
                // Excitation is enough: a stroke's next leg may start while the program's image
                // still shows the permission (input 26) it has just given back with coil 28.
                int select = Enumerable.Range(0, 8).Sum(bit => coils[16 + bit] ? 1 << bit : 0);
                Start(0x400 + 0x10 * select + 2, registers[0x401 + 0x10 * select]);
            }
            else if (command == 1 && lastCommand != 1)
            {
                Start(0x9104, registers[0x9103]);
            }
            if (command != 1 && lastCommand == 1)
            {
                moving = false;
            }
            lastDrive = coils[26];
            lastReset = coils[27];
            lastCommand = command;

            inputs[25] = excited;
            inputs[26] = permitted;
            inputs[27] = inPosition;
            inputs[48] = coils[51];
            // Device output signals 0x40.. and input signals 0x60..
            inputs[0x48] = moving;
            inputs[0x49] = inputs[0x4A] = inputs[0x54] = excited;
            inputs[0x4B] = inPosition;
            inputs[0x4F] = alarm;
            inputs[0x57] = registers[0x9059] != 0;
            for (int bit = 0; bit < 8; bit++)
            {
                inputs[0x60 + bit] = coils[16 + bit];
            }
            inputs[0x69] = coils[25];
            inputs[0x6A] = coils[26];
            inputs[0x6B] = coils[27];
            registers[0x9002] = (ushort)(moving ? speed : 0);
            registers[0x9003] = (ushort)(moving ? 40 : excited ? 10 : 0);
        }

        /// <summary>Starts a move to the double word at targetAddress at speed mm/s.</summary>
        void Start(int targetAddress, int speed)
        {
            target = ReadDWord(targetAddress);
            this.speed = Math.Max(1, speed);
            moving = true;
            inPosition = false;
        }

        static long ParseNumber(string text)
        {
            return text.StartsWith("0x") ? Convert.ToInt64(text.Substring(2), 16) : long.Parse(text);
        }
    }
}
