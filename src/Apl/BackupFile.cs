using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using SELLEZO.Serial.Modbus.Rtu;

namespace SELLEZO.p5069_62.Apl
{
    /// <summary>
    /// One stored register value: raw number, or the text of an ASCII field.
    /// </summary>
    public class BackupValue
    {
        public BackupValue()
        {
        }

        public BackupValue(uint address, Length length, string value)
        {
            Address = address;
            Length = length;
            Value = value;
        }

        [XmlAttribute]
        public uint Address { get; set; }

        [XmlAttribute]
        public Length Length { get; set; }

        [XmlText]
        public string Value { get; set; } = string.Empty;
    }

    /// <summary>
    /// バックアップファイル (*.eacbkp, XML): the product number, the words of the setup registers
    /// (base values) and the option parameter values, all as the controller holds them.
    /// </summary>
    public class BackupFile
    {
        /// <summary>Setup registers saved as words: mode, first input assignment, the three step blocks.</summary>
        private static readonly uint[,] BaseBlocks = { { 199, 1 }, { 256, 1 }, { 0x410, 0x30 } };

        /// <summary>Product number register (16 words of ASCII).</summary>
        private const uint ProductNumberAddress = 0x03DC;

        public string ProductNumber { get; set; } = string.Empty;

        public List<BackupValue> BaseValues { get; set; } = new List<BackupValue>();

        public List<BackupValue> OptionValues { get; set; } = new List<BackupValue>();

        /// <summary>
        /// Saves the register image of the parameters' client.
        /// </summary>
        public void Write(string fileName, Parameters parameters)
        {
            var client = parameters?.Client;
            if (client != null)
            {
                ProductNumber = GetProductNumber(client);
                for (int i = 0; i < BaseBlocks.GetLength(0); i++)
                {
                    for (uint address = BaseBlocks[i, 0]; address < BaseBlocks[i, 0] + BaseBlocks[i, 1]; address++)
                    {
                        BaseValues.Add(new BackupValue(address, Length.W, ParameterCalculator.GetRegister(client, address, Length.W).ToString()));
                    }
                }
                foreach (var item in parameters.Items)
                {
                    var value = item.Length == Length.ASCII16 || item.Length == Length.ASCII32
                        ? Encoding.ASCII.GetString(client.Register.Read(item.WordAddressDec, item.Word).ToArray()).Replace("\0", string.Empty)
                        : ParameterCalculator.GetRegister(client, item.WordAddressDec, item.Length).ToString();
                    OptionValues.Add(new BackupValue(item.WordAddressDec, item.Length, value));
                }
            }
            FileDriver.WriteFile(this, fileName);
        }

        /// <summary>
        /// Reads a backup file; false when it is missing or unreadable.
        /// </summary>
        public bool Read(string fileName, Client client)
        {
            BackupFile file = null;
            FileDriver.ReadFile(ref file, fileName);
            if (file == null)
            {
                return false;
            }
            ProductNumber = file.ProductNumber;
            BaseValues = file.BaseValues;
            OptionValues = file.OptionValues;
            return true;
        }

        /// <summary>
        /// A file fits only the product it was saved from; with no link or no product number in the
        /// file it is accepted.
        /// </summary>
        public bool CheckFileReadRestriction(Client client)
        {
            if (client == null || string.IsNullOrEmpty(ProductNumber))
            {
                return true;
            }
            return ProductNumber == GetProductNumber(client);
        }

        /// <summary>
        /// A setup register value decoded from the saved words; false when the file lacks them.
        /// </summary>
        public bool GetBaseParameterValue(int wordAddress, Length length, ref int value)
        {
            var bytes = new List<byte>();
            uint words = length == Length.DW || length == Length.SDW ? 2u : 1u;
            for (uint i = 0; i < words; i++)
            {
                var word = BaseValues.Find(b => b.Address == wordAddress + i);
                if (word == null || !long.TryParse(word.Value, out long raw))
                {
                    return false;
                }
                bytes.AddRange(Mac.IntToBytes<ushort>(raw));
            }
            switch (length)
            {
                case Length.DW:
                case Length.SDW:
                    value = (int)Mac.MakeDWord(bytes);
                    break;
                case Length.SW:
                    value = (short)Mac.MakeWord(bytes);
                    break;
                case Length.BH:
                    value = bytes[0];
                    break;
                case Length.BL:
                    value = bytes[1];
                    break;
                default:
                    value = Mac.MakeWord(bytes);
                    break;
            }
            return true;
        }

        /// <summary>
        /// The saved value of an option parameter; value is unchanged when the file has none.
        /// </summary>
        public bool GetOptionParameterValue(uint wordAddressDec, Length length, ref string value)
        {
            var item = OptionValues.Find(o => o.Address == wordAddressDec && o.Length == length);
            if (item == null)
            {
                return false;
            }
            value = item.Value;
            return true;
        }

        private static string GetProductNumber(Client client)
        {
            return Encoding.ASCII.GetString(client.Register.Read(ProductNumberAddress, 16).ToArray()).Replace("\0", string.Empty);
        }
    }
}
