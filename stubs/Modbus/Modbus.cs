// Stands in for the maker's Modbus RTU library (outside code that cannot be had here): message
// frames, the client with its local register and coil image, cyclic polling and the port master.
// Every port name reaches the one in-process simulated actuator controller (ActuatorController.cs).
//
// Threading: a client created on a thread that has a SynchronizationContext (the WinForms UI
// thread) runs SendMessages batches and cyclic polling on its worker thread and posts every batch
// callback to that context, so callbacks arrive on the UI thread in order. A client created with no
// context (e.g. in a test) runs a SendMessages batch on the calling thread and calls back before
// SendMessages returns; its cyclic callbacks come on the worker thread.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using SELLEZO.Simulation;

namespace SELLEZO.Serial.Modbus
{
    /// <summary>Modbus function codes; several names are aliases of the same code.</summary>
    public enum FunctionCode : byte
    {
        ReadCoils = 0x01,
        ReadForcedSingleCoils = 0x01,
        ReadDiscreteInputs = 0x02,
        ReadInputStatus = 0x02,
        ReadMultipleRegisters = 0x03,
        ReadHoldingRegister = 0x03,
        WriteSingleCoil = 0x05,
        ForceSingleCoil = 0x05,
        WriteForcedSingleCoils = 0x05,
        Diagnostics = 0x08,
        WriteMultipleCoils = 0x0F,
        ForceMultipleCoils = 0x0F,
        WriteMultipleForcedSingleCoils = 0x0F,
        WriteMultipleRegisters = 0x10,
    }

    /// <summary>Result of a batch; None and Success are both 0 (no error).</summary>
    public enum ErrorCode
    {
        None = 0,
        Success = 0,
        Timeout,
        CrcError,
        InvalidResponse,
        ExceptionResponse,
        NotOpen,
    }

    public delegate void ReceiveHandler(object sender, ReceiveEventArgs e);

    public class ReceiveEventArgs : EventArgs
    {
        public ReceiveEventArgs(ErrorCode errorCode, MessageFrames messageList)
        {
            ErrorCode = errorCode;
            MessageList = messageList;
        }

        public ErrorCode ErrorCode { get; }

        public MessageFrames MessageList { get; set; }
    }

    /// <summary>One request of a frame: an address range and, for writes, the values to send.</summary>
    public class QueryInformation
    {
        public ushort Address { get; internal set; }

        public ushort Count { get; internal set; }

        /// <summary>Coil values to write (FC05/FC15); null for reads.</summary>
        public List<bool> Values { get; internal set; }

        /// <summary>Register bytes to write, big-endian (FC16), or diagnostics data (FC08).</summary>
        public List<byte> Data { get; internal set; }

        /// <summary>The RTU request built in advance by SetQueryMessage, or null.</summary>
        public byte[] Message { get; internal set; }
    }

    /// <summary>A frame of one function code holding one or more queries, sent in the order added.</summary>
    public class MessageFrame
    {
        public MessageFrame(FunctionCode functionCode)
        {
            FunctionCode = functionCode;
        }

        public FunctionCode FunctionCode { get; }

        public List<QueryInformation> Query { get; } = new List<QueryInformation>();

        public static MessageFrame New(FunctionCode code)
        {
            switch (code)
            {
                case FunctionCode.ReadMultipleRegisters:
                    return new ReadMultipleRegisters();
                case FunctionCode.WriteMultipleRegisters:
                    return new WriteMultipleRegisters();
                default:
                    return new MessageFrame(code);
            }
        }

        /// <summary>Read range; for a write frame the data is taken from the client's image when sent.</summary>
        public void SetQueryInformation(ushort address, ushort count)
        {
            Query.Add(new QueryInformation { Address = address, Count = count });
        }

        public void SetQueryInformation(ushort address, bool value)
        {
            Query.Add(new QueryInformation { Address = address, Count = 1, Values = new List<bool> { value } });
        }

        public void SetQueryInformation(ushort address, ushort count, List<bool> values)
        {
            Query.Add(new QueryInformation { Address = address, Count = count, Values = values.ToList() });
        }

        public void SetQueryInformation(ushort address, ushort count, List<byte> data)
        {
            Query.Add(new QueryInformation { Address = address, Count = count, Data = data.ToList() });
        }

        /// <summary>Diagnostics (FC08, sub-function 0) data to be echoed.</summary>
        public void SetQueryInformation(List<byte> data)
        {
            Query.Add(new QueryInformation { Data = data.ToList() });
        }

        /// <summary>Builds every query's RTU request once, for frames that are sent again and again.</summary>
        public void SetQueryMessage(byte stationAddress)
        {
            foreach (var query in Query)
            {
                query.Message = BuildRequest(stationAddress, query, query.Data, query.Values);
            }
        }

        /// <summary>Station, function code, PDU and CRC of one query.</summary>
        internal byte[] BuildRequest(byte station, QueryInformation query, List<byte> data, List<bool> values)
        {
            var message = new List<byte> { station, (byte)FunctionCode };
            if (FunctionCode == FunctionCode.Diagnostics)
            {
                message.AddRange(new byte[] { 0, 0 });
                message.AddRange(data ?? new List<byte>());
                return Crc16.Append(message);
            }
            message.Add((byte)(query.Address >> 8));
            message.Add((byte)query.Address);
            if (FunctionCode == FunctionCode.WriteSingleCoil)
            {
                message.Add((byte)(values[0] ? 0xFF : 0));
                message.Add(0);
                return Crc16.Append(message);
            }
            message.Add((byte)(query.Count >> 8));
            message.Add((byte)query.Count);
            if (FunctionCode == FunctionCode.WriteMultipleCoils)
            {
                message.Add((byte)((query.Count + 7) / 8));
                message.AddRange(Crc16.PackBits(values, query.Count));
            }
            else if (FunctionCode == FunctionCode.WriteMultipleRegisters)
            {
                message.Add((byte)data.Count);
                message.AddRange(data);
            }
            return Crc16.Append(message);
        }
    }

    public class ReadMultipleRegisters : MessageFrame
    {
        public ReadMultipleRegisters() : base(FunctionCode.ReadMultipleRegisters)
        {
        }
    }

    public class WriteMultipleRegisters : MessageFrame
    {
        public WriteMultipleRegisters() : base(FunctionCode.WriteMultipleRegisters)
        {
        }
    }

    /// <summary>A batch of frames with the handler called once when all are done or one fails.</summary>
    public class MessageFrames : List<MessageFrame>
    {
        public MessageFrames(int queryLength = -1, ReceiveHandler receiveAction = null, object state = null)
        {
            QueryLength = queryLength;
            ReceiveAction = receiveAction;
            State = state;
        }

        /// <summary>Number of frames the group is meant to hold; -1 = any.</summary>
        public int QueryLength { get; }

        public ReceiveHandler ReceiveAction { get; }

        public object State { get; }
    }

    /// <summary>Cyclic groups; one group is sent per polling interval, in turn.</summary>
    public class MessageFramesList : List<MessageFrames>
    {
    }

    /// <summary>Modbus CRC-16 and bit packing, shared by the client and the simulated controller.</summary>
    internal static class Crc16
    {
        internal static ushort Compute(IList<byte> data, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
                }
            }
            return crc;
        }

        /// <summary>Appends the CRC, low byte first.</summary>
        internal static byte[] Append(List<byte> message)
        {
            ushort crc = Compute(message, message.Count);
            message.Add((byte)crc);
            message.Add((byte)(crc >> 8));
            return message.ToArray();
        }

        internal static bool Check(byte[] message)
        {
            return message.Length >= 4 && Compute(message, message.Length - 2) == (message[message.Length - 2] | message[message.Length - 1] << 8);
        }

        /// <summary>Packs bits LSB first, 8 per byte.</summary>
        internal static List<byte> PackBits(IList<bool> bits, int count)
        {
            var bytes = new List<byte>();
            for (int i = 0; i < count; i += 8)
            {
                int value = 0;
                for (int j = 0; j < 8 && i + j < count; j++)
                {
                    value |= (bits[i + j] ? 1 : 0) << j;
                }
                bytes.Add((byte)value);
            }
            return bytes;
        }
    }
}

namespace SELLEZO.Serial.Modbus.Rtu
{
    /// <summary>Local holding-register image: one word per address, high byte first in byte lists.</summary>
    public class RegisterMemory
    {
        readonly ushort[] words = new ushort[0x10000];

        /// <summary>Copy of count words as 2 x count bytes, high byte first.</summary>
        public List<byte> Read(uint address, uint count)
        {
            var bytes = new List<byte>((int)count * 2);
            lock (words)
            {
                for (uint i = 0; i < count; i++)
                {
                    bytes.Add((byte)(words[address + i] >> 8));
                    bytes.Add((byte)words[address + i]);
                }
            }
            return bytes;
        }

        public ushort ReadWord(uint address)
        {
            lock (words)
            {
                return words[address];
            }
        }

        /// <summary>The word as T: sign-extended for signed T, zero-extended otherwise.</summary>
        public T ReadWord<T>(uint address) where T : struct
        {
            ushort word = ReadWord(address);
            switch (Type.GetTypeCode(typeof(T)))
            {
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return (T)Convert.ChangeType((short)word, typeof(T));
                default:
                    return (T)Convert.ChangeType(word, typeof(T));
            }
        }

        /// <summary>Signed 32-bit value of two words, the high word at the lower address.</summary>
        public int ReadDWord(uint address)
        {
            lock (words)
            {
                return (int)((uint)words[address] << 16 | words[address + 1]);
            }
        }

        public byte ReadHiByte(uint address)
        {
            return (byte)(ReadWord(address) >> 8);
        }

        public byte ReadLoByte(uint address)
        {
            return (byte)ReadWord(address);
        }

        /// <summary>Writes up to 2 x count bytes, high byte first, from address on.</summary>
        public void Write(uint address, uint count, IEnumerable<byte> data)
        {
            lock (words)
            {
                uint i = 0;
                foreach (byte value in data.Take((int)count * 2))
                {
                    uint word = address + i / 2;
                    words[word] = i % 2 == 0 ? (ushort)(value << 8 | words[word] & 0xFF) : (ushort)(words[word] & 0xFF00 | value);
                    i++;
                }
            }
        }

        public void WriteHiByte(uint address, byte value)
        {
            Write(address, 1, new[] { value, ReadLoByte(address) });
        }

        public void WriteLoByte(uint address, byte value)
        {
            Write(address, 1, new[] { ReadHiByte(address), value });
        }
    }

    /// <summary>Local bit images: OutData = coils, InData = discrete inputs.</summary>
    public class CoilMemory
    {
        readonly bool[] inData = new bool[0x10000];
        readonly bool[] outData = new bool[0x10000];

        public List<bool> ReadInData(uint address, uint count)
        {
            return Read(inData, address, count);
        }

        public List<bool> ReadOutData(uint address, uint count)
        {
            return Read(outData, address, count);
        }

        public void WriteInData(uint address, bool value)
        {
            lock (inData)
            {
                inData[address] = value;
            }
        }

        public void WriteOutData(uint address, bool value)
        {
            lock (outData)
            {
                outData[address] = value;
            }
        }

        static List<bool> Read(bool[] bits, uint address, uint count)
        {
            lock (bits)
            {
                return bits.Skip((int)address).Take((int)count).ToList();
            }
        }
    }

    /// <summary>The port the client talks through; all port names reach the simulated controller.</summary>
    public class PortMaster
    {
        readonly object wire = new object();
        volatile bool busy;

        public string PortName { get; internal set; }

        /// <summary>Cyclic polling period in ms.</summary>
        public int Interval { get; set; } = 300;

        /// <summary>True while a request is on the wire.</summary>
        public bool IsBusy => busy;

        /// <summary>Sends one RTU request; the reply, or null when nothing answers.</summary>
        internal byte[] Exchange(byte[] request)
        {
            lock (wire)
            {
                busy = true;
                try
                {
                    return ActuatorController.Instance.Transact(request);
                }
                finally
                {
                    busy = false;
                }
            }
        }
    }

    /// <summary>Modbus RTU master for one station, keeping a local image of its registers and bits.</summary>
    public class Client : IDisposable
    {
        readonly SynchronizationContext context = SynchronizationContext.Current;
        readonly Queue<MessageFrames> queue = new Queue<MessageFrames>();
        readonly AutoResetEvent wake = new AutoResetEvent(false);
        readonly Stopwatch clock = Stopwatch.StartNew();
        readonly object batch = new object();
        Thread worker;
        volatile bool running;
        volatile MessageFramesList cyclic;
        int cyclicIndex;
        long nextCyclic;

        public RegisterMemory Register { get; } = new RegisterMemory();

        public CoilMemory Coils { get; } = new CoilMemory();

        public PortMaster Parent { get; } = new PortMaster();

        /// <summary>Modbus station (slave) address; 0 while not open.</summary>
        public byte StationAddress { get; private set; }

        /// <summary>True stops cyclic polling.</summary>
        public bool IsOffline { get; set; }

        /// <summary>Polled groups, one per Parent.Interval in turn; null stops polling.</summary>
        public MessageFramesList CyclicMessageFrames
        {
            get => cyclic;
            set
            {
                cyclic = value;
                cyclicIndex = 0;
                nextCyclic = clock.ElapsedMilliseconds;
                wake.Set();
            }
        }

        /// <summary>Names of the ports that can be opened.</summary>
        public static string[] GetPortNames()
        {
            return new[] { "SIM1" };
        }

        /// <summary>Opens the port and checks with a diagnostics echo that the station answers.</summary>
        public ErrorCode Open(string portName, byte stationAddress)
        {
            Close();
            Parent.PortName = portName;
            StationAddress = stationAddress;
            var probe = MessageFrame.New(FunctionCode.Diagnostics);
            probe.SetQueryInformation(new List<byte> { 0x12, 0x34 });
            ErrorCode error = Deliver(new MessageFrames { probe });
            if (error != ErrorCode.None)
            {
                StationAddress = 0;
                return error;
            }
            IsOffline = false;
            running = true;
            worker = new Thread(Run) { IsBackground = true, Name = "Modbus " + portName };
            worker.Start();
            return ErrorCode.None;
        }

        /// <summary>Stops polling, drops queued batches and closes the port.</summary>
        public void Close()
        {
            running = false;
            cyclic = null;
            wake.Set();
            if (worker != null && worker != Thread.CurrentThread)
            {
                worker.Join();
            }
            worker = null;
            lock (queue)
            {
                queue.Clear();
            }
            StationAddress = 0;
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>Queues the batch; its handler is called once when it is done. Always accepted.</summary>
        public bool SendMessages(MessageFrames frames)
        {
            if (context == null || worker == null)
            {
                Complete(frames, Deliver(frames));
                return true;
            }
            lock (queue)
            {
                queue.Enqueue(frames);
            }
            wake.Set();
            return true;
        }

        /// <summary>Sends the batch on the calling thread and returns its result.</summary>
        public ErrorCode SyncDeliverMessage(MessageFrames frames)
        {
            ErrorCode error = Deliver(frames);
            frames.ReceiveAction?.Invoke(this, new ReceiveEventArgs(error, frames));
            return error;
        }

        /// <summary>Sends the (usually pre-built) batch on the calling thread for sampling.</summary>
        public ErrorCode MonitorDeliverMessage(MessageFrames frames)
        {
            return SyncDeliverMessage(frames);
        }

        void Run()
        {
            while (running)
            {
                MessageFrames frames = null;
                lock (queue)
                {
                    if (queue.Count > 0)
                    {
                        frames = queue.Dequeue();
                    }
                }
                var list = cyclic;
                long wait = nextCyclic - clock.ElapsedMilliseconds;
                if (frames == null && list != null && list.Count > 0 && !IsOffline && wait <= 0)
                {
                    nextCyclic = clock.ElapsedMilliseconds + Parent.Interval;
                    frames = list[cyclicIndex++ % list.Count];
                }
                if (frames != null)
                {
                    Complete(frames, Deliver(frames));
                }
                else
                {
                    wake.WaitOne((int)Math.Min(100, Math.Max(1, wait)));
                }
            }
        }

        void Complete(MessageFrames frames, ErrorCode error)
        {
            var handler = frames.ReceiveAction;
            if (handler == null)
            {
                return;
            }
            var args = new ReceiveEventArgs(error, frames);
            if (context == null)
            {
                handler(this, args);
            }
            else
            {
                context.Post(_ => handler(this, args), null);
            }
        }

        /// <summary>Every query of every frame in order; stops at the first failure.</summary>
        ErrorCode Deliver(MessageFrames frames)
        {
            lock (batch)
            {
                foreach (var frame in frames)
                {
                    foreach (var query in frame.Query)
                    {
                        ErrorCode error = Transact(frame, query);
                        if (error != ErrorCode.None)
                        {
                            return error;
                        }
                    }
                }
                return ErrorCode.None;
            }
        }

        /// <summary>One request and its reply; a good reply updates the image.</summary>
        ErrorCode Transact(MessageFrame frame, QueryInformation query)
        {
            byte station = StationAddress;
            if (station == 0)
            {
                return ErrorCode.NotOpen;
            }
            FunctionCode code = frame.FunctionCode;
            List<byte> data = query.Data;
            List<bool> values = query.Values;
            if (code == FunctionCode.WriteMultipleRegisters && data == null)
            {
                data = Register.Read(query.Address, query.Count);
            }
            if (code == FunctionCode.WriteMultipleCoils && values == null)
            {
                values = Coils.ReadOutData(query.Address, query.Count);
            }
            byte[] request = query.Message != null && query.Message[0] == station ? query.Message : frame.BuildRequest(station, query, data, values);
            byte[] reply = Parent.Exchange(request);
            if (reply == null)
            {
                return ErrorCode.Timeout;
            }
            if (!Crc16.Check(reply))
            {
                return ErrorCode.CrcError;
            }
            if (reply[0] == station && reply[1] == ((byte)code | 0x80))
            {
                return ErrorCode.ExceptionResponse;
            }
            if (reply[0] != station || reply[1] != (byte)code)
            {
                return ErrorCode.InvalidResponse;
            }
            switch (code)
            {
                case FunctionCode.ReadCoils:
                case FunctionCode.ReadDiscreteInputs:
                    for (int i = 0; i < query.Count; i++)
                    {
                        bool bit = (reply[3 + i / 8] >> (i % 8) & 1) != 0;
                        if (code == FunctionCode.ReadCoils)
                        {
                            Coils.WriteOutData((uint)(query.Address + i), bit);
                        }
                        else
                        {
                            Coils.WriteInData((uint)(query.Address + i), bit);
                        }
                    }
                    break;
                case FunctionCode.ReadMultipleRegisters:
                    Register.Write(query.Address, query.Count, reply.Skip(3).Take(reply[2]));
                    break;
                case FunctionCode.WriteSingleCoil:
                case FunctionCode.WriteMultipleCoils:
                    for (int i = 0; i < query.Count; i++)
                    {
                        Coils.WriteOutData((uint)(query.Address + i), values[i]);
                    }
                    break;
                case FunctionCode.WriteMultipleRegisters:
                    Register.Write(query.Address, query.Count, data);
                    break;
                case FunctionCode.Diagnostics:
                    if (!reply.SequenceEqual(request))
                    {
                        return ErrorCode.InvalidResponse;
                    }
                    break;
            }
            return ErrorCode.None;
        }
    }
}
