using SELLEZO.Serial.Modbus;
using SELLEZO.Serial.Modbus.Rtu;

namespace SELLEZO.p5069_62
{
    /// <summary>
    /// Client of the actuator controller: the Modbus RTU client plus how the controller is
    /// connected and which alarm-log format it has.
    /// Connect: new EacClient(...), Open(portName, station), ReadImage(); disconnect: Close().
    /// </summary>
    public class EacClient : Client
    {
        /// <summary>How the PC reaches the controller.</summary>
        public enum CommunicationTypes
        {
            /// <summary>One controller on its own link.</summary>
            Direct,
            /// <summary>A station on an RS485 bus; the slave mode is then fixed.</summary>
            RS485,
        }

        /// <summary>Alarm-log format of the controller.</summary>
        public enum LogInfoLengthTypes
        {
            /// <summary>Log with warnings.</summary>
            Standard,
            /// <summary>Log without warnings; the warning button is hidden.</summary>
            EAC,
        }

        public EacClient(CommunicationTypes communicationType = CommunicationTypes.Direct, LogInfoLengthTypes logInfoLength = LogInfoLengthTypes.Standard)
        {
            CommunicationType = communicationType;
            LogInfoLength = logInfoLength;
        }

        public CommunicationTypes CommunicationType { get; }

        public LogInfoLengthTypes LogInfoLength { get; }

        /// <summary>
        /// Reads the controller into the local image before any page uses it: holding registers
        /// 0x0000-0x0FFF (settings, position table) and 0x9000-0x92FF (status, versions), coils
        /// and discrete inputs 0-127.
        /// </summary>
        public ErrorCode ReadImage()
        {
            var read = MessageFrame.New(FunctionCode.ReadMultipleRegisters);
            foreach (var (start, end) in new[] { (0x0000, 0x1000), (0x9000, 0x9300) })
            {
                // 125 words is the most one Modbus read may carry.
                for (int address = start; address < end; address += 125)
                {
                    read.SetQueryInformation((ushort)address, (ushort)System.Math.Min(125, end - address));
                }
            }
            var coils = MessageFrame.New(FunctionCode.ReadCoils);
            coils.SetQueryInformation(0, 128);
            var inputs = MessageFrame.New(FunctionCode.ReadDiscreteInputs);
            inputs.SetQueryInformation(0, 128);
            return SyncDeliverMessage(new MessageFrames { read, coils, inputs });
        }
    }
}
