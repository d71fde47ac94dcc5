/*
 * Saves and loads objects as XML and writes lists as line-per-item text or comma-separated rows,
 * directly or after a save or open dialog. The writers catch every exception and show a top-most
 * warning box instead of throwing. The XML reader only prints the exception to the console and
 * leaves the caller's value unchanged. Each Select wrapper shows its dialog, calls the matching
 * writer or reader only on OK, and returns the dialog result so callers can tell a cancel apart.
 * The text and CSV writers empty the caller's list in a finally block, whether or not the write
 * succeeded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using SELLEZO.Forms;

namespace SELLEZO.p5069_62.Apl
{
    /// <summary>
    /// FileDriverクラス
    /// </summary>
    public class FileDriver
    {
        /// <summary>
        /// XMLファイル出力
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="datas"></param>
        /// <param name="filename"></param>
        public static void WriteFile<T>(T datas, string filename)
        {
            // The serializer is built for the declared type T, so ReadFile has to be called with
            // the same T to read the file back.
            var serializer = new XmlSerializer(typeof(T));
            // The data is serialized in UTF-8 without a BOM, matching the reader in ReadFile, into
            // memory first, so a failed save leaves an existing file as it was.
            var buffer = new MemoryStream();
            using (var sw = new StreamWriter(buffer, new UTF8Encoding(false)))
            {

                // As with the other writers, a failure is reported to the user here.
                try
                {
                    serializer.Serialize(sw, datas);
                    // StreamWriter buffers its output, so without this flush the byte array taken
                    // next could miss the tail of the XML.
                    sw.Flush();
                    // Creates the file, or replaces an existing one completely.
                    File.WriteAllBytes(filename, buffer.ToArray());
                }
                catch (Exception)
                {
                    serializer = null;
                    TopMostMessageBox.Show(Properties.Resources.MsgErrorFileWrite, Properties.Resources.MsgErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            serializer = null;

        }

        /// <summary>
        /// txtファイル出力
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="lineData"></param>
        /// <param name="filename"></param>
        /// <param name="encoding"></param>
        public static void WriteTxtFile<T>(List<T> lineData, string filename, Encoding encoding)
        {
            // 文字コードが指定がない場合はUTF-8を使用
            if (encoding == null)
            {
                // Passing true emits a byte order mark, so the default text and CSV output starts
                // with a BOM, unlike the XML files.
                encoding = new UTF8Encoding(true);
            }

            try
            {
                // The append flag is false, so an existing file is overwritten rather than
                // extended.
                using (var stream = new StreamWriter(filename, false, encoding))
                {
                    foreach (var record in lineData)
                    {
                        // Each item is written as its ToString text on its own line; a null item
                        // gives an empty line.
                        stream.WriteLine(string.Format("{0}", record));
                    }
                }

            }
            catch (Exception)
            {
                TopMostMessageBox.Show(Properties.Resources.MsgErrorFileWrite, Properties.Resources.MsgErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // The caller's list is emptied even when the write failed, so the data cannot be
                // written again from it.
                lineData.Clear();
            }

        }
        /// <summary>
        /// CSVファイル出力
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="lineDatas"></param>
        /// <param name="filename"></param>
        /// <param name="encoding"></param>
        public static void WriteCsvFile<T>(List<List<T>> lineDatas, string filename, Encoding encoding)
        {
            // 文字コードが指定がない場合はUTF-8を使用
            if (encoding == null)
            {
                encoding = new UTF8Encoding(true);
            }

            try
            {
                using (var stream = new StreamWriter(filename, false, encoding))
                {
                    foreach (var datas in lineDatas)
                    {
                        foreach (var data in datas)
                        {
                            // Every value is followed by a comma, including the last, so the row
                            // 1, 2, 3 becomes "1,2,3,".
                            stream.Write(string.Format("{0},", data));
                        }
                        // Rows end with CR LF written explicitly, and an empty inner list produces
                        // an empty line.
                        stream.Write("\r\n");
                    }
                }

            }
            catch (Exception)
            {
                TopMostMessageBox.Show(Properties.Resources.MsgErrorFileWrite, Properties.Resources.MsgErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Only the outer list is cleared; the inner lists keep their items.
                lineDatas.Clear();
            }

        }
        /// <summary>
        /// The returned result reflects the dialog only; a failed write still returns OK, because
        /// the writer reports its own error.
        /// </summary>
        public static DialogResult WriteSelectFile<T>(T datas, SaveFileDialog dlg)
        {
            var result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                WriteFile(datas, dlg.FileName);
            }

            return result;
        }
        /// <summary>
        /// A null encoding falls through to WriteCsvFile, which then uses UTF-8 with a BOM.
        /// </summary>
        public static DialogResult WriteSelectCsvFile<T>(List<List<T>> datas, SaveFileDialog dlg, Encoding encoding = null)
        {
            var result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                WriteCsvFile(datas, dlg.FileName, encoding);
            }

            return result;
        }

        /// <summary>
        /// A null encoding falls through to WriteTxtFile, which then uses UTF-8 with a BOM.
        /// </summary>
        public static DialogResult WriteSelectTxtFile<T>(List<T> datas, SaveFileDialog dlg, Encoding encoding = null)
        {
            var result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                WriteTxtFile(datas, dlg.FileName, encoding);
            }

            return result;
        }
        /// <summary>
        /// The caller's value is replaced only when the user picks a file and it deserializes
        /// without error.
        /// </summary>
        public static DialogResult ReadSelectFile<T>(ref T datas, OpenFileDialog dlg)
        {
            var result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                ReadFile<T>(ref datas, dlg.FileName);
            }

            return result;
        }
        public static void ReadFile<T>(ref T datas, string filename)
        {
            try
            {
                // A missing file is not an error here: the method returns with the caller's value
                // untouched.
                if (File.Exists(filename))
                {
                    var serializer = new XmlSerializer(typeof(T));
                    using (var sr = new StreamReader(filename, new UTF8Encoding(false)))
                    {
                        // The assignment happens only after Deserialize returns, so a malformed
                        // file leaves the caller's value as it was.
                        datas = (T)serializer.Deserialize(sr);

                    }
                    serializer = null;

                }
            }
            catch (Exception ex)
            {
                // Unlike the writers, read errors reach only the console and the user sees no
                // message.
                Console.WriteLine(ex);
            }
        }
    }
}
