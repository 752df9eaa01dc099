/*
 * Sends open, pack and unpack commands to the format classes by trying each one's DetectArchive in
 * a fixed order, and holds the byte-level read and write helpers over the shared streams sr and
 * sw. Errors and cancellation close both streams and set Status.Stopped, which the batch loop
 * checks; commands report progress through Status.Value and Status.Maximum.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace PetkaArchiver
{
    // Операции с архивами и общее чтение и запись
    public static class Op
    {
        #region Attributes

        /// <summary>
        /// Read helpers use sr and write helpers use sw, so both must be opened first; CloseStreams
        /// closes them but leaves the references set.
        /// </summary>
        public static FileStream sr;
        public static FileStream sw;

        // Тип файлов, добавленных с диска
        public static readonly ArchiveType ArcType = ArchiveType.Empty;

        #endregion

        #region Methods - Reading and writing

        /// <summary>
        /// Little-endian, first byte lowest: bytes 0x34, 0x12 give 0x1234. A missing byte throws
        /// EndOfStreamException rather than returning a short value.
        /// </summary>
        private static long ReadNumber(int length)
        {
            long result = 0;
            for (int i = 0; i < length; i++)
            {
                int b = sr.ReadByte();
                if (b < 0)
                    throw new EndOfStreamException();
                result |= (long)b << (8 * i);
            }
            return result;
        }

        public static long ReadDword()
        {
            return ReadNumber(4);
        }

        public static int ReadWord()
        {
            return (int)ReadNumber(2);
        }

        // Байты до нулевого, один символ на байт
        public static string ReadString()
        {
            StringBuilder result = new StringBuilder();
            int b;
            // Stops at a zero byte, which is consumed but not appended, or at end of stream, where
            // ReadByte returns -1.
            while ((b = sr.ReadByte()) > 0)
                result.Append((char)b);
            return result.ToString();
        }

        public static void WriteDword(long value)
        {
            // The cast keeps the low 32 bits, so -height is written as two's complement; GetBytes
            // uses the machine's byte order, which matches ReadNumber on little-endian hosts.
            sw.Write(BitConverter.GetBytes((uint)value), 0, 4);
        }

        public static void WriteString(string text)
        {
            for (int i = 0; i < text.Length; i++)
                sw.WriteByte((byte)text[i]);
        }

        // Заголовок несжатого BMP, строки сверху вниз
        public static void WriteBmpHeader(string path, int width, int height, int bitsPerPixel)
        {
            sw = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.Read);
            // Rows are padded to whole 4-byte groups: width 2 at 32 bits gives (64 + 31) / 32 * 4
            // = 8 bytes a row, so height 2 gives 16 bytes and a file size of 54 + 16 = 70.
            long imageSize = (width * bitsPerPixel + 31) / 32 * 4 * height;
            WriteString("BM");
            WriteDword(54 + imageSize);
            WriteDword(0);
            WriteDword(54);
            WriteDword(40);
            WriteDword(width);
            // A negative height makes the rows top-down, first row stored first.
            WriteDword(-height);
            WriteDword(1 | bitsPerPixel << 16); // 1 плоскость, бит на точку
            WriteDword(0);
            WriteDword(imageSize);
            sw.Write(new byte[16], 0, 16);
        }

        // Копирование size байт из sr в sw блоками, при нехватке памяти уменьшаем блок в 2 раза
        public static Exception WriteBlocks(ref int blockSize, long size, long done)
        {
            // After an out-of-memory error the copy retries with the buffer halved, 16 MiB then 8
            // MiB and so on; done survives the retry, so copying resumes where it stopped, and the
            // smaller size reaches the caller through ref. Returns null on success, otherwise the
            // exception.
            while (true)
            {
                try
                {
                    byte[] buffer = new byte[blockSize];
                    while (done < size)
                    {
                        // Never requests past size, so sr may hold more data; a short read just
                        // loops again.
                        int read = sr.Read(buffer, 0, (int)Math.Min(blockSize, size - done));
                        if (read <= 0)
                            throw new EndOfStreamException();
                        sw.Write(buffer, 0, read);
                        done += read;
                    }
                    return null;
                }
                catch (OutOfMemoryException e)
                {
                    // A one-byte buffer cannot shrink further, so the memory error is returned.
                    if (blockSize == 1)
                        return e;
                    blockSize /= 2;
                }
                catch (Exception e)
                {
                    return e;
                }
            }
        }

        // Создание папок пути fileName внутри folderPath
        public static void CreateDirectories(string folderPath, string fileName)
        {
            try
            {
                string path = (folderPath + "\\" + fileName).Replace('\\', Path.DirectorySeparatorChar);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
            }
            catch
            {
                // Ошибка проявится при создании файла
            }
        }

        #endregion

        #region Methods - Status

        public static void ThrowError(string text, string caption, string status)
        {
            // Nothing is thrown: after the box and closing both streams it returns, so callers
            // must return themselves.
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            CloseStreams();
            Status.Text = status;
            Status.Stopped = true;
        }

        public static bool CheckStopped()
        {
            if (!Status.Interrupted)
                return false;
            CloseStreams();
            Status.Stopped = true;
            return true;
        }

        private static void CloseStreams()
        {
            if (sr != null)
                sr.Close();
            if (sw != null)
                sw.Close();
        }

        #endregion

        #region Methods - Archives

        public static void OpenArchive(string path)
        {
            // Cleared first, so a file no detector accepts ends with Files null and IsOpened
            // false.
            Archive.Clean();
            if (Str.DetectArchive(path))
            {
                Str.OpenArchive(path);
            }
            else if (Rss.DetectArchive(path))
            {
                Archive.FileName = path;
                Archive.Files = Rss.OpenArchive(path);
            }
            else if (LstWad.DetectArchive(path))
            {
                Archive.FileName = path;
                Archive.Files = LstWad.OpenArchive(path);
            }
            Archive.IsOpened = Archive.Files != null;
        }

        public static void PackArchive()
        {
            // Every type except Rss.ArcType, Empty included, is packed by Str.
            if (Archive.ArcType == Rss.ArcType)
                Rss.PackArchive();
            else
                Str.PackArchive();
        }

        public static void UnpackArchive(string archivePath, string folderPath, int index, int count)
        {
            if (!File.Exists(archivePath))
                ThrowError("Файл не найден!\n\n" + archivePath, "Ошибка", "Прервано");
            else if (Str.DetectArchive(archivePath))
                Str.UnpackArchive(archivePath, folderPath, index, count);
            else if (Rss.DetectArchive(archivePath))
                Rss.UnpackArchive(archivePath, folderPath, index, count);
            else if (LstWad.DetectArchive(archivePath))
                LstWad.UnpackArchive(archivePath, folderPath, index, count);
            else if (Flc.DetectArchive(archivePath))
                Flc.UnpackArchive(archivePath, folderPath, index, count);
            else if (Mult.DetectArchive(archivePath))
                Mult.UnpackArchive(archivePath, folderPath, index, count);
            else
                ThrowError("Неизвестный формат файла!\n\n" + archivePath, "Ошибка", "Прервано");
        }

        public static void UnpackArchives(string[] paths, string folderPath)
        {
            // Stopped is checked before each archive, so an error or cancel in one skips the rest;
            // i and the count go on as its place in the batch.
            for (int i = 0; i < paths.Length && !Status.Stopped; i++)
                UnpackArchive(paths[i], folderPath, i, paths.Length);
        }

        public static void ExtractSelected(string archivePath, string folderPath, FileDescription[] files, int[] indexes)
        {
            Status.Text = "Открываем архив " + archivePath + "...";
            // Файлы архива LST/WAD лежат в WAD рядом с LST
            if (Archive.ArcType == LstWad.ArcType)
                archivePath = Path.GetDirectoryName(archivePath) + "\\" + Path.GetFileNameWithoutExtension(archivePath) + ".wad";
            try
            {
                sr = new FileStream(archivePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            catch (Exception e)
            {
                ThrowError("Ошибка чтения файла!\n\n" + e.Message, "Ошибка", "Прервано - ошибка чтения файла");
                return;
            }
            // One step for opening, one per index and one at the end: with one index Maximum is 3
            // and Value goes 1, 2, 3, making Status.Finished true.
            Status.Maximum = indexes.Length + 2;
            Status.Value = 1;

            foreach (int i in indexes)
            {
                string fileName = files[i].RelativePath;
                Status.Text = "Извлечение файла " + fileName + "...";
                // Файлы с путём за пределами папки назначения пропускаем
                if (Str.IsInsideFolder(folderPath, fileName))
                {
                    CreateDirectories(folderPath, fileName);
                    Exception error;
                    try
                    {
                        sw = new FileStream(folderPath + "\\" + fileName, FileMode.Create, FileAccess.Write, FileShare.Read);
                        sr.Position = files[i].Offset;
                        // Declared per file, so a halving forced by one file does not shrink the
                        // next one's buffer.
                        int blockSize = 16777216; // по 16 Мб
                        error = WriteBlocks(ref blockSize, files[i].Size, 0);
                        sw.Close();
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                    if (error != null)
                    {
                        ThrowError("Ошибка записи файла!\n\n" + error.Message, "Ошибка", "Прервано - ошибка записи файла");
                        return;
                    }
                }
                // Skipped files still advance the bar so the final step reaches Maximum.
                Status.Value++;
                if (CheckStopped()) return;
            }

            // sr is closed here on success; on error or cancel ThrowError or CheckStopped has
            // already closed it.
            sr.Close();
            Status.Value++;
        }

        #endregion
    }
}
