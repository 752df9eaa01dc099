/*
 * Reads, detects, builds and extracts a single-file archive. It starts with a dword file count,
 * then has one fixed-size record per file: an 80-byte name field, offset, size and archive number.
 * PackArchive lays this header out from Archive.Files, then appends each file's bytes in the same
 * order. OpenArchive and UnpackArchive parse the same records. OpenArchive only lists them, while
 * UnpackArchive keeps the stream open so it can seek to each offset. DetectArchive accepts a file
 * only when the records describe contiguous data with one shared archive number. All I/O goes
 * through the shared Op.sr and Op.sw streams and reports progress to Status.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace PetkaArchiver
{
    public class Rss
    {
        
        public static readonly ArchiveType ArcType = ArchiveType.Rss;
        
        /// <summary>
        /// Returns the parsed entries or null on error. Unlike UnpackArchive, it always closes
        /// Op.sr in the finally block, so the stream can't be reused to read entry data.
        /// </summary>
        public static FileDescription[] OpenArchive(string archivePath)
        {
            FileDescription[] fd = null;
            try
            {
                Op.sr = new FileStream(archivePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                int filesCount = (int)Op.ReadDword();
                fd = new FileDescription[filesCount];
                for(int i = 0; i < filesCount; i++)
                {
                    fd[i] = new FileDescription();
                    // The name field is always 80 bytes, so the end is computed before ReadString
                    // and the position is reset afterward. This way the read lands on the offset
                    // whatever the name's length.
                    long nameEnd = Op.sr.Position + 80;
                    fd[i].RelativePath = Op.ReadString();
                    Op.sr.Position = nameEnd; //В файле может быть мусор после имени
                    fd[i].Folder = Archive.ArcFile;
                    fd[i].Offset = Op.ReadDword();
                    fd[i].Size = Op.ReadDword();
                    fd[i].ArcType = ArcType;
                    // Skips the archive number dword, which completes the 92-byte record.
                    Op.sr.Position += 4;
                }
            }
            catch(Exception err)
            {
                Op.ThrowError("Ошибка чтения файла!\n\n" + err.Message, "Ошибка", "Прервано - ошибка чтения файла");
                return null;
            }
            finally
            {
                if(Op.sr != null)
                    Op.sr.Close();
            }
            Archive.ArcType = ArcType;
            return fd;
        }

        /// <summary>
        /// Rejects a zero count or a count whose 92-byte records can't fit in the file. For
        /// example, a count of 3 needs at least 4 + 276 = 280 bytes. Each following record's offset
        /// must equal the previous offset plus size, and its archive number must match the first
        /// record's.
        /// </summary>
        public static bool DetectArchive()
        {
            Op.sr.Position = 0;
            long filesCount = Op.ReadDword();
            if(filesCount <= 0 || 4 + filesCount*92 > Op.sr.Length)
                return false;
            Op.sr.Position += 80;
            // The first record's offset is not checked. It only seeds the expected offset of the
            // second record.
            long next = Op.ReadDword() + Op.ReadDword();
            long archNum = Op.ReadDword();
            // The pre-decrement runs the loop filesCount - 1 times, because the first record was
            // already read above.
            while(--filesCount > 0)
            {
                Op.sr.Position += 80;
                if(Op.ReadDword() != next)
                    return false;
                next += Op.ReadDword();
                if(Op.ReadDword() != archNum)
                    return false;
            }
            return true;
        }

        public static bool DetectArchive(string archivePath)
        {
            try
            {
                Op.sr = new FileStream(archivePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                return DetectArchive();
            }
            catch(Exception err)
            {
                Op.ThrowError("Ошибка чтения файла!\n\n" + err.Message, "Ошибка", "Прервано - ошибка чтения файла");
                return false;
            }
            finally
            {
                if(Op.sr != null)
                    Op.sr.Close();
            }
        }
        
        /// <summary>
        /// Works in three phases. It sizes and assigns offsets, dropping files it can't measure.
        /// Then it writes the header, and finally it copies each file's bytes in header order, so
        /// the offsets match the data.
        /// </summary>
        public static void PackArchive()
        {
			Status.Text = "Запись заголовка...";
            //Расчет смещений файлов в архиве, удаление недостпных файлов.
            int abortedCount = 0;
            // Data starts after the 4-byte count and 100 header bytes per file: 92 for the record
            // plus 8 zero bytes written later. With two files of 10 and 20 bytes, the offsets are
            // 204 and 214.
            long offAddition = 4;
            for(int i = 0; i < Archive.FilesCount; i++)
            {
                long fileSize = 0;
                try
                {
                    fileSize = new FileInfo(Archive.Files[i].AbsolutePath).Length;//Тут может быть exception
                    // The size is stored as a dword, so it must fit in 32 bits.
                    if(fileSize > 0xFFFFFFFF)
                        throw new Exception("Файл слишком велик.");
                    Archive.Files[i].Offset = offAddition + Archive.FilesCount * 100;
                    Archive.Files[i].Size = fileSize;
                    offAddition += fileSize;
                }
                catch
                {
                    // Removes the failed entry by shifting the later entries left and shrinking
                    // the array. i-- then revisits the same index, which now holds the next file.
                    Array.Copy(Archive.Files, i + 1, Archive.Files, i, Archive.Files.Length - i - 1);
                    Array.Resize(ref Archive.Files, Archive.Files.Length - 1);
                    abortedCount++;
                    i--;
                }
            }

            //Подготовка к записи
            try
            {
                Op.sw = new FileStream(Archive.FileName, FileMode.Create, FileAccess.Write, FileShare.Read);
            }
            catch
            {
                Op.ThrowError("Не удалось создать архив. Архивация прервана", "Ошибка", "Прервано - не удалось создать архив");
                return;
            }
            if(Op.CheckStopped())
                return;

            //Запись заголовка
            try
            {
                Op.WriteDword(Archive.FilesCount);
                for(int i = 0; i < Archive.FilesCount; i++)
                {
                    // The name field holds the LastSymbols(62) value without a leading backslash,
                    // then the LastSymbols(16) value, each followed by a zero byte.
                    string fName = Archive.Files[i].LastSymbols(62); 
                    if(fName[0] == '\\')
                        fName = fName.Substring(1);
                    Op.WriteString(fName);
                    Op.sw.WriteByte(0);
                    string Ext = Archive.Files[i].LastSymbols(16);
                    Op.WriteString(Ext);
                    Op.sw.WriteByte(0);
                    // Pads the name field with 0xCD up to 80 bytes, which is the fixed width that
                    // the readers skip to.
                    for(int j = fName.Length + Ext.Length + 2; j < 80; j++)
                        Op.sw.WriteByte(0xCD);
                    Op.WriteDword(Archive.Files[i].Offset);
                    Op.WriteDword(Archive.Files[i].Size);
                    Op.WriteDword(Archive.ArchiveNumber);
                }
                // These zero bytes, 8 per file, complete the 100-byte-per-file header assumed when
                // the offsets were computed.
                Op.sw.Write(new byte[Archive.FilesCount*8], 0, Archive.FilesCount*8);
            }
            catch(Exception err)
            {
                Op.ThrowError("Ошибка записи файла!\n\n" + err.Message, "Ошибка", "Прервано - ошибка записи файла");
                return;
            }

            
            //Запись файла
            Status.Maximum = Archive.FilesCount + 2;
            Status.Value++;
            for(int i = 0; i < Archive.FilesCount; i++)
            {
                Status.Text = "Запись файла " + Archive.Files[i].RelativePath + "...";
                try
                {
                    Op.sr = new FileStream(Archive.Files[i].AbsolutePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                }
                catch(Exception err)
                {
                    Op.ThrowError("Ошибка чтения файла!\n\n" + err.Message, "Ошибка", "Прервано - ошибка чтения файла");
                    return;
                }

                try
                {
                    // Copies the file in one read. If that fails, Op.WriteBlocks takes over with
                    // the full source length.
                    byte[] buf = new byte[Op.sr.Length];
                    Op.sr.Read(buf, 0, buf.Length);
                    Op.sw.Write(buf, 0, buf.Length);
                    Op.sr.Close();
                    buf = null;
                }
                catch
                {
                    //Если файл слишком велик либо недостаточно памяти - пишем блоками, 
                    //если размер блока недостаточен - уменьшаем в 2 раза....
                    int blockSize = 16777216;
                    Exception result = Op.WriteBlocks(ref blockSize, Op.sr.Length, 0);
                    // Op.sr is closed on both paths before the next file reuses it.
                    Op.sr.Close();
                    if(result != null)
                    {
                        Op.ThrowError("Ошибка записи файла!\n\n" + result.Message, "Ошибка", "Прервано - ошибка записи файла");
                        return;
                    }            
                }
                Status.Value++;
                if(Op.CheckStopped())
                    return;
            }
            if(Op.sw != null)
                Op.sw.Close();
            // Files dropped while sizing are reported only here, after the archive has been
            // written without them.
            if(abortedCount > 0)
                MessageBox.Show(abortedCount.ToString() + " файл(ов) не были добавлены в архив из-за ошибки.", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            Status.Value++; //Чтобы ProgressBar был зеленым после окончания
        }
        
        /// <summary>
        /// Parses the header itself instead of calling OpenArchive, because OpenArchive closes
        /// Op.sr. Here the same stream is kept open so it can seek to each entry's data.
        /// </summary>
        public static void UnpackArchive(string archivePath, string folderPath, int index, int count)
        {
            Status.Text = "Открываем архив " + archivePath + "...";

            //Чтение архива
            int filesCount = -1;
            FileDescription[] fd = null;
            try 
            {
                Op.sr = new FileStream(archivePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                filesCount = (int)Op.ReadDword();
                fd = new FileDescription[filesCount];
                for(int i = 0; i < filesCount; i++)
                {
                    fd[i] = new FileDescription();
                    long nameEnd = Op.sr.Position + 80;
                    fd[i].RelativePath = Op.ReadString();
                    Op.sr.Position = nameEnd; //В файле может быть мусор после имени
                    fd[i].Offset = Op.ReadDword();
                    fd[i].Size = Op.ReadDword();
                    fd[i].ArcType = ArcType;
                    Op.sr.Position += 4;
                }
            }
            catch(Exception err)
            {
                Op.ThrowError("Ошибка чтения файла!\n\n" + err.Message, "Ошибка", "Прервано - ошибка чтения файла");
                return;
            }
            if(Op.CheckStopped())
                return;

            // Each archive gets fd.Length + 2 steps, offset by index, as in the .lst/.wad
            // extractor. For example, 4 files with index 2 start at 13.
            Status.Maximum = (fd.Length + 2) * count;
            Status.Value = (fd.Length + 2)*index + 1;

            //Извлечение разархивированных файлов
            for(int j = 0; j < fd.Length; j++)
            {
                // Offsets are absolute positions in this same file, counted from its start.
                Op.sr.Position = fd[j].Offset;
                Status.Text = "Извлечение файла " + fd[j].RelativePath + "...";
                string fName = folderPath + "\\" + fd[j].RelativePath;
                // Entries that resolve outside folderPath are skipped but still advance the bar.
                if(!IsInsideFolder(folderPath, fName))
                {
                    Status.Value++;
                    continue;
                }
                Op.CreateDirectories(folderPath, fd[j].RelativePath);
                try
                {
                    Op.sw = new FileStream(fName, FileMode.Create, FileAccess.Write, FileShare.Read);
                }
                catch(Exception err)
                {
                    Op.ThrowError("Ошибка записи файла!\n\n" + err.Message, "Ошибка", "Прервано - ошибка записи файла");
                    return;
                }
                try
                {
                    byte[] buf = new byte[fd[j].Size];
                    Op.sr.Read(buf, 0, buf.Length);
                    Op.sw.Write(buf, 0, buf.Length);
                    buf = null;
                }
                catch
                {
                    //Если файл слишком велик либо недостаточно памяти - пишем блоками, 
                    //если размер блока недостаточен - уменьшаем в 2 раза....
                    int blockSize = 16777216;
                    Exception result = Op.WriteBlocks(ref blockSize, fd[j].Size, 0);
                    if(result != null)
                    {
                        Op.ThrowError("Ошибка записи файла!\n\n" + result.Message, "Ошибка", "Прервано - ошибка записи файла");
                        return;
                    }
                }
                finally
                {
                    if(Op.sw != null)
                        Op.sw.Close();
                }
                Status.Value++;
                if(Op.CheckStopped())
                    return;
            }
            if(Op.sr != null)
                Op.sr.Close();
            Status.Value++; //Всегда - что бы полоса была закрашенна зеленым
        }

        /// <summary>
        /// Accepts fName only when its full path starts with folderPath's full path plus a
        /// backslash. Any path exception counts as outside, so the entry is skipped.
        /// </summary>
        private static bool IsInsideFolder(string folderPath, string fName)
        {
            try
            {
                string baseFull = Path.GetFullPath(folderPath + "\\");
                string full = Path.GetFullPath(fName);
                return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

    }
}
