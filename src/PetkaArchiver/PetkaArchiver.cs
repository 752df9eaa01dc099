/*
 * Reads, writes and unpacks three binary formats. STR archives hold file bodies followed by an
 * index and a name table. MULT animations hold frames of zlib-packed palette indices. FLC/FLI
 * animations are decoded chunk by chunk. Every method works through the shared static streams
 * Op.sr (input) and Op.sw (output), so one method must be done with a stream before another
 * reopens it. Detection seeks to fixed offsets and compares magic values, while unpacking turns
 * each frame into a 32-bit BMP. Progress and cancellation go through Status and Op.CheckStopped
 * after each item, and errors are reported through Op.ThrowError before an early return.
 */
using System;
using System.Drawing;
using System.IO;

using Ionic.Zlib;

namespace PetkaArchiver
{
    /// <summary>
    /// Backed by byte; Str, Mult and Flc below each expose one of these values as their ArcType.
    /// </summary>
    public enum ArchiveType : byte { Empty, Str, Rss, Sto, Mult, LstWad, Flc }

    /// <summary>
    /// Handles STR archives laid out as a header (signature plus index offset), file bodies back to
    /// back from offset 8, an index of a count followed by one entry per file, and then
    /// NUL-terminated names in entry order.
    /// </summary>
    public class Str
    {
        #region Attributes

        /// <summary>
        /// Copied onto Archive and onto every FileDescription that OpenArchive builds.
        /// </summary>
        public static readonly ArchiveType ArcType = ArchiveType.Str;

        #endregion

        #region Methods

        /// <summary>
        /// Fills Archive from the index only; no file bodies are read. On any failure it reports
        /// the error and calls Archive.Clean, so no half-built list remains. The finally block
        /// closes Op.sr on both paths.
        /// </summary>
        public static void OpenArchive(string archivePath)
        {
            try
            {
                Op.sr = new FileStream(archivePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                // DetectArchive() rewinds to 0 itself, so it can run right after opening.
                if (!DetectArchive())
                    throw new Exception("Это не STR-архив!");

                Archive.FileName = archivePath;

                // Считывание индекса
                Op.sr.Position = Op.ReadDword();
                // The header's second value is the index offset, and the first value at that
                // offset is the entry count.
                int count = (int)Op.ReadDword();

                // Создание массива элементов архива
                Archive.Files = new FileDescription[count];
                Archive.ArcType = ArcType;

                // Считывание элементов 
                for (int i = 0; i < count; i++)
                {
                    Archive.Files[i] = new FileDescription();
                    Archive.Files[i].Folder = Archive.ArcFile;
                    // Each entry starts with a field that PackArchive writes as zeros; only offset
                    // and size are kept.
                    Op.sr.Position += 4;
                    Archive.Files[i].Offset = Op.ReadDword();
                    Archive.Files[i].Size = Op.ReadDword();
                    Archive.Files[i].ArcType = ArcType;
                }
                // Names are read only after all entries because the name table follows the whole
                // index, in the same order.
                for (int i = 0; i < count; i++)
                    Archive.Files[i].RelativePath = Op.ReadString();
            }
            catch (Exception e)
            {
                Op.ThrowError("Ошибка чтения файла!\n\n" + e.Message, "Ошибка", "Прервано - ошибка чтения файла");
                Archive.Clean();
                return;
            }
            finally
            {
                // Runs on success and on failure, so Op.sr is not left open after this method.
                if (Op.sr != null)
                    Op.sr.Close();
            }
        }

        /// <summary>
        /// Needs Op.sr already open; rewinds to 0 and compares the first value with the STR
        /// signature, leaving the stream just past it.
        /// </summary>
        public static bool DetectArchive()
        {
            Op.sr.Position = 0;
            return Op.ReadDword() == 0x524F7453; // "StOR"
        }

        /// <summary>
        /// Opens the file into Op.sr only for the check, and the finally block closes it, so a
        /// caller that wants to read afterwards must open the file again. Open or read errors are
        /// reported and yield false.
        /// </summary>
        public static bool DetectArchive(string archivePath)
        {
            try
            {
                Op.sr = new FileStream(archivePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                return DetectArchive();
            }
            catch (Exception e)
            {
                Op.ThrowError("Ошибка чтения файла!\n\n" + e.Message, "Ошибка", "Прервано - ошибка чтения файла");
                return false;
            }
            finally
            {
                if (Op.sr != null)
                    Op.sr.Close();
            }
        }

        /// <summary>
        /// Builds the archive at Archive.FileName from Archive.Files in three passes. It assigns
        /// offsets and sizes, copies the file bodies, then seeks back to patch the index offset and
        /// appends the index and names. Files that cannot be measured or opened are dropped, and
        /// later offsets are shifted so the index matches what was written.
        /// </summary>
        public static void PackArchive()
        {
            Status.Text = "Приготавливаемся...";
            // Заполняем индекс
            int numSkipped = 0;
            // Bodies start right after the 8-byte header. Example: files of 3 and 5 bytes get
            // offsets 8 and 11, and fileOffset ends at 16, which becomes the index offset.
            long fileOffset = 8;
            for (int i = 0; i < Archive.FilesCount; i++)
            {
                long fileSize = 0;
                try
                {
                    fileSize = new FileInfo(Archive.Files[i].AbsolutePath).Length;
                    Archive.Files[i].Offset = fileOffset;
                    Archive.Files[i].Size = fileSize;
                    // fileOffset becomes the index offset stored in the header, so it must stay at
                    // or below 0xFFFFFFFF; going beyond aborts before any output file is created.
                    if ((fileOffset += fileSize) > 0xFFFFFFFF) // Максимальнодопустимый размер слишком монстрового шстара
                    {
                        Op.ThrowError("Слишком большой объем архива!", "Ошибка", "Прервано - объем архива слишком велик");
                        return;
                    }
                }
                catch
                {
                    // For an unreadable file, later entries are shifted left over it and the array
                    // shrinks; i-- makes the next pass examine the entry that moved into slot i.
                    // fileOffset was not advanced for it, so later offsets come out right.
                    Array.Copy(Archive.Files, i + 1, Archive.Files, i, Archive.Files.Length - i - 1);
                    Array.Resize<FileDescription>(ref Archive.Files, Archive.Files.Length - 1);
                    numSkipped++;
                    i--;
                    continue;
                }
            }

            // Проверки
            if (Op.CheckStopped()) return;
            
            // Записываем файлы
            Status.Maximum = Archive.FilesCount + 2; // 2 - заголовок и окончание
            // This first progress step stands for the header; the last one, at the end, stands for
            // the index and names.
            Status.Value++;
            try
            {
                // FileMode.Create truncates an existing file of that name. The header written next
                // is the signature DetectArchive checks, in little-endian byte order, followed by
                // four zero bytes that are patched with the index offset once it is known.
                Op.sw = new FileStream(Archive.FileName, FileMode.Create, FileAccess.Write, FileShare.Read);
                // Пишем заголовок
                Op.sw.Write(new byte[] { 0x53, 0x74, 0x4F, 0x52, 0, 0, 0, 0 }, 0, 8);
            }
            catch (Exception e)
            {
                Op.ThrowError("Ошибка записи файла!\n\n" + e.Message, "Ошибка", "Прервано - ошибка записи файла");
                return;
            }
            for (int i = 0; i < Archive.FilesCount; i++)
            {
                Status.Text = "Запись файла " + Archive.Files[i].RelativePath + "...";
                // Чтение очередного файла в память
                try
                {
                    // Opening can still fail here even though the size was read in the first pass.
                    Op.sr = new FileStream(Archive.Files[i].AbsolutePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                }
                catch
                {
                    // Следующие файлы встают на место пропущенного
                    fileOffset -= Archive.Files[i].Size;
                    // Example: sizes 3, 5 and 4 at offsets 8, 11 and 16; if the second fails, the
                    // third moves to 11 and fileOffset drops from 20 to 15. The entries then shift
                    // as in the first pass, and the progress maximum shrinks by one.
                    for (int j = i + 1; j < Archive.FilesCount; j++)
                        Archive.Files[j].Offset -= Archive.Files[i].Size;
                    Array.Copy(Archive.Files, i + 1, Archive.Files, i, Archive.Files.Length - i - 1);
                    Array.Resize<FileDescription>(ref Archive.Files, Archive.Files.Length - 1);
                    numSkipped++;
                    Status.Maximum--;
                    i--;
                    continue;
                }
                try
                {
                    // Fast path: the whole body goes through one buffer sized to the file.
                    byte[] data = new byte[Op.sr.Length];
                    Op.sr.Read(data, 0, data.Length);
                    Op.sw.Write(data, 0, data.Length);
                    Op.sr.Close();
                    data = null;
                }
                catch // На случай больших файлов, может вызвать System.OutOfMemoryException
                {
                    // Используем медленную запись
                    int blockSize = 16777216; // по 16 Мб
                    // Fallback when the single buffer fails: WriteBlocks is given 16 MiB blocks
                    // and the full input length, and a non-null result is the error that stops
                    // packing.
                    Exception e = Op.WriteBlocks(ref blockSize, Op.sr.Length, 0);
                    Op.sr.Close();
                    if (e != null)
                    {
                        Op.ThrowError("Ошибка записи файла!\n\n" + e.Message, "Ошибка", "Прервано - ошибка записи файла");
                        return;
                    }
                }
                Status.Value++;
                if (Op.CheckStopped()) return;
            }
            Status.Text = "Завершаем...";
            // Записываем таблицу
            try
            {
                // Patches the zero placeholder in the header with the index offset, then returns
                // to the end of the bodies to append the index there.
                Op.sw.Position = 4;
                Op.WriteDword(fileOffset);
                Op.sw.Position = fileOffset;
            }
            catch (Exception e)
            {
                Op.ThrowError("Ошибка записи файла!\n\n" + e.Message, "Ошибка", "Прервано - ошибка записи файла");
                return;
            }
            try
            {
                // Записываем индекс
                Op.WriteDword(Archive.FilesCount);
                // Each entry is a zero field, then offset, then size: the layout that OpenArchive
                // skips and reads.
                for (int i = 0; i < Archive.FilesCount; i++)
                {
                    Op.sw.Write(new byte[4], 0, 4);
                    Op.WriteDword(Archive.Files[i].Offset);
                    Op.WriteDword(Archive.Files[i].Size);
                }
            }
            catch (Exception e)
            {
                Op.ThrowError("Ошибка записи файла!\n\n" + e.Message, "Ошибка", "Прервано - ошибка записи файла");
                return;
            }

            if (Op.CheckStopped()) return;

            // Записываем имена файлов
            for (int i = 0; i < Archive.FilesCount; i++)
            {
                try
                {
                    // Each char is written as its low 8 bits, and a NUL terminator separates the
                    // names in the table.
                    for (int j = 0; j < Archive.Files[i].RelativePath.Length; j++)
                        Op.sw.WriteByte((byte)Archive.Files[i].RelativePath[j]);
                    Op.sw.WriteByte((byte)'\0');
                }
                catch (Exception e)
                {
                    Op.ThrowError("Ошибка записи файла!\n\n" + e.Message, "Ошибка", "Прервано - ошибка записи файла");
                    return;
                }
            }

            // Финальная подготовка
            Op.sw.Close();
            Status.Value++;
        }

        /// <summary>
        /// Extracts every entry of archivePath into folderPath using only the sizes from the index.
        /// Bodies are taken to lie back to back from offset 8 in index order, so fileStart advances
        /// by each size. The read position alternates between the name table (nameStart) and the
        /// bodies (fileStart). index and count place this archive within a batch on the shared
        /// progress bar.
        /// </summary>
        public static void UnpackArchive(string archivePath, string folderPath, int index, int count)
        {
            Status.Text = "Открываем архив " + archivePath + "...";
            // Открытие архива
            try
            {
                Op.sr = new FileStream(archivePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            catch (Exception e)
            {
                Op.ThrowError("Ошибка чтения файла!\n\n" + e.Message, "Ошибка", "Прервано - ошибка чтения файла");
                return;
            }
            // Проверка типа архива
            if (!DetectArchive())
            {
                Op.ThrowError("Это не STR-архив!", "Ошибка", "Прервано");
                return;
            }

            // Считывание индекса
            int num;
            long[] sizes;
            try
            {
                // After the sizes are read, the stream sits at the start of the name table, which
                // the extraction loop relies on.
                Op.sr.Position = Op.ReadDword();
                num = (int)Op.ReadDword();
                sizes = new long[num];
                for (int i = 0; i < num; i++)
                {
                    // Skips the unused field and the stored offset of each entry.
                    Op.sr.Position += 8;
                    sizes[i] = Op.ReadDword();
                }
            }
            catch (Exception e)
            {
                Op.ThrowError("Ошибка чтения файла!\n\n" + e.Message, "Ошибка", "Прервано - ошибка чтения файла");
                return;
            }

            // Проверки
            if (Op.CheckStopped()) return;
            
            // Подготовка
            Status.Maximum = (num + 2) * count;
            // Each archive takes num + 2 steps (open and finish). Example: num 10, count 3 and
            // index 1 give Maximum 36 and a start value of 13.
            Status.Value = (num + 2) * index + 1;
            
            // Извлечение файлов
            long nameStart = 0, fileStart = 8;
            for (int i = 0; i < num; i++)
            {
                // Op.sr is at the name table here, either from the index read or from the reset at
                // the end of the previous iteration.
                string fileName = Op.ReadString();
                Status.Text = "Извлечение файла " + fileName + "...";

                // Файлы с путём за пределами папки назначения пропускаем
                if (!IsInsideFolder(folderPath, fileName))
                {
                    // A skipped entry still moves fileStart past its body, so the next entry's
                    // data is found.
                    nameStart = Op.sr.Position;
                    fileStart += sizes[i];
                    Status.Value++;
                    if (Op.CheckStopped()) return;
                    Op.sr.Position = nameStart;
                    continue;
                }
                
                // Подготовка пути к файлу, если нужно, то создание папок
                Op.CreateDirectories(folderPath, fileName);

                // Выход на нужное место, запись файла
                nameStart = Op.sr.Position;
                // Jumps from the name table to this entry's body.
                Op.sr.Position = fileStart;
                try
                {
                    // Names from the archive are joined with a backslash; IsInsideFolder has
                    // already rejected names that resolve outside folderPath.
                    Op.sw = new FileStream(folderPath + "\\" + fileName, FileMode.Create, FileAccess.Write, FileShare.Read);
                    // Пробуем быструю запись
                    byte[] data = new byte[sizes[i]];
                    Op.sr.Read(data, 0, data.Length);
                    Op.sw.Write(data, 0, data.Length);
                    data = null;
                }
                catch // На случай больших файлов, может вызвать System.OutOfMemoryException
                {
                    // Используем медленную запись
                    int blockSize = 16777216; // по 16 Мб
                    Exception e = Op.WriteBlocks(ref blockSize, sizes[i], 0);
                    if (e != null)
                    {
                        Op.ThrowError("Ошибка записи файла!\n\n" + e.Message, "Ошибка", "Прервано - ошибка записи файла");
                        return;
                    }
                }
                finally
                {
                    // Closes the output file on every path, including the early return after a
                    // failed block write.
                    if (Op.sw != null)
                        Op.sw.Close();
                }

                Status.Value++;
                if (Op.CheckStopped()) return;

                // Выходим на таблицу
                fileStart = Op.sr.Position;
                // fileStart now holds where this body ended, which is where the next body begins;
                // going back to nameStart resumes the name table.
                Op.sr.Position = nameStart;
            }

            // Финальная подготовка
            Op.sr.Close();
            Status.Value++;
        }

        /// <summary>
        /// Resolves both paths and requires the target to start with the folder path plus a
        /// trailing separator. Because of that separator, a folder "out" does not also admit
        /// "outside\x", and names such as "..\x" are rejected. The comparison ignores case. Any
        /// exception while resolving, such as invalid path characters, counts as outside.
        /// </summary>
        internal static bool IsInsideFolder(string folderPath, string fileName)
        {
            try
            {
                string basePath = Path.GetFullPath(folderPath + "\\");
                string targetPath = Path.GetFullPath(folderPath + "\\" + fileName);
                return targetPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        #endregion
    }

    /// <summary>
    /// Reads MULT animations: the frame count and color count first, a palette of colors values
    /// right after them, and frames from offset 0x4000. Each frame has a length-prefixed header
    /// holding height and width, followed by zlib data of packed pixel runs.
    /// </summary>
    public class Mult
    {
        #region Attributes

        public static readonly ArchiveType ArcType = ArchiveType.Mult;

        #endregion

        #region Methods - Static

        /// <summary>
        /// Requires Op.sr open. Rejects a non-positive frame count or a color count outside
        /// 1..4094, then walks every frame length from 0x4000 to see whether the lengths reach
        /// exactly the file end or the trailing header case.
        /// </summary>
        public static bool DetectArchive()
        {
            Op.sr.Position = 0;
            int frames = (int)Op.ReadDword();
            int colors = (int)Op.ReadDword();
            if (frames <= 0 || colors > 4094 || colors <= 0) return false;
            Op.sr.Position = 0x4000;
            // Доходим до конца индекса
            while (frames-- > 0)
                Op.sr.Position += Op.ReadDword() + 4;
            // Старые архивы оканчиваются пролистыванием 0x4000 индекса, 
            // но новые дополняют последний кадр пустым заголоком FLC
            return Op.sr.Position == Op.sr.Length ||
                (Op.sr.Length - Op.sr.Position == 0x50 && Op.ReadDword() == 0x4C);
        }

        /// <summary>
        /// Same open-check-close pattern as Str, but failures return false without reporting.
        /// </summary>
        public static bool DetectArchive(string archivePath)
        {
            try
            {
                Op.sr = new FileStream(archivePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                return DetectArchive();
            }
            catch
            {
                return false;
            }
            finally
            {
                if (Op.sr != null) Op.sr.Close();
            }
        }

        /// <summary>
        /// Writes each frame as the archive's base name plus a 4-digit number and .bmp, e.g. frame
        /// 3 of "intro.mlt" becomes "intro.0003.bmp". k counts only written frames, so dropped
        /// frames leave no gaps in the numbering.
        /// </summary>
        public static void UnpackArchive(string archivePath, string folderPath, int index, int count)
        {
            Status.Text = "Открываем архив " + archivePath + "...";
            // Считывание заголовка
            int frames = 0, colors;
            int[] palette;
            try
            {
                Op.sr = new FileStream(archivePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                if (!DetectArchive())
                    throw new Exception("Это не MULT!");
                // DetectArchive left the stream at the end of its frame walk, so it is rewound to
                // re-read the header.
                Op.sr.Position = 0;
                frames = (int)Op.ReadDword();
                colors = (int)Op.ReadDword();
                // Считывание палитры
                palette = new int[colors];
                // The palette follows directly after both counts, one value per color, and each
                // value is later written straight out as a 32-bit pixel.
                for (int i = 0; i < colors; i++)
                    palette[i] = (int)Op.ReadDword();
            }
            catch (Exception e)
            {
                Op.ThrowError("Ошибка чтения файла!\n\n" + e.Message, "Ошибка", "Прервано - ошибка чтения файла");
                return;
            }
            
            // Подготовка
            Status.Maximum = (frames + 2) * count;
            Status.Value = (frames + 2) * index + 1;
            // Frames start at 0x4000 regardless of how many palette entries there are.
            Op.sr.Position = 0x4000;
            int k = 0;
            if (Op.CheckStopped()) return;

            // Извлечение файлов
            while (frames-- > 0)
            {
                // Создание пути и файла
                string currentFile = Path.GetFileNameWithoutExtension(archivePath) + "." + k.ToString("D4") + ".bmp";
                Status.Text = "Извлечение файла " + currentFile + "...";
                currentFile = folderPath + "\\" + currentFile;

                // Считывание заголовков
                ZlibStream zStream = null;
                MemoryStream unpackedBuffer = new MemoryStream();
                MemoryStream packedBuffer = new MemoryStream();
                int bufferHeight, bufferWidth;
                long nextFrame;
                try
                {
                    // The stored length covers a 0x44-byte header plus the packed data. The 60
                    // skipped bytes and the height and width read next end that header, so reading
                    // then continues at the first packed byte.
                    long packedSize = Op.ReadDword() - 0x44; // -0x44 там, вроде как, не шибко нужный кусок, с которым инфложка не проходит
                    nextFrame = Op.sr.Position + 0x44 + packedSize;
                    Op.sr.Position += 60;
                    bufferHeight = (int)Op.ReadDword();
                    bufferWidth = (int)Op.ReadDword();
                    // Bеребываем ненужные заголовки
                    if (packedSize < 0 || bufferHeight <= 0 || bufferWidth <= 0)
                    {
                        // A negative packed length or empty dimensions jump to the next frame
                        // without producing a file; progress still advances.
                        Op.sr.Position = nextFrame;
                        Status.Value++;
                        continue;
                    }
                    // Пишем в отдельный поток ТОЛЬКО УПАКОВАННЫЙ AKK
                    byte[] buffer = new byte[packedSize];
                    Op.sr.Read(buffer, 0, buffer.Length);
                    packedBuffer.Write(buffer, 0, buffer.Length);
                    packedBuffer.Position = 0;
                    buffer = null;
                }
                catch (Exception e)
                {
                    Op.ThrowError("Ошибка чтения файла!\n\n" + e.Message, "Ошибка", "Прервано - ошибка чтения файла");
                    return;
                }
                
                // Проверки
                if (Op.CheckStopped()) return;
                
                // Распаковка пикселей
                try
                {
                    // Passing false for leaveOpen means closing zStream also closes packedBuffer.
                    zStream = new ZlibStream(packedBuffer, CompressionMode.Decompress, false);
                    byte[] buffer = new byte[8*1024];
                    int read;
                    while ((read = zStream.Read(buffer, 0, buffer.Length)) > 0)
                        unpackedBuffer.Write(buffer, 0, read);
                    unpackedBuffer.Position = 0;
                    buffer = null;
                }
                catch // Неупакованные данные не нужны, потому просто пропускаем
                {
                    Status.Value++;
                    if(unpackedBuffer!=null)
                        unpackedBuffer.Close();
                    // A frame that fails to inflate is dropped: the stream jumps to nextFrame and
                    // k is not advanced.
                    Op.sr.Position = nextFrame;
                    continue;
                }
                finally
                {
                    if (zStream != null)
                        zStream.Close();
                }
                
                // Проверки
                if (Op.CheckStopped()) return;
                
                int pixelsLeft = bufferHeight * bufferWidth;
                try
                {
                    // Пишем заголовок
                    Op.WriteBmpHeader(currentFile, bufferWidth, bufferHeight, 32);
                    // Заполняем бмп
                    while (pixelsLeft > 0)
                    {
                        // Each 2-byte code holds a color index in its low 12 bits; the top 4 bits
                        // of the second byte give a repeat count meaning count + 1 pixels.
                        // Example: bytes 0x05, 0x32 give index 0x205. As highByte steps through
                        // 0x32, 0x22, 0x12 and 0x02, four pixels are written.
                        int lowByte = unpackedBuffer.ReadByte();
                        int highByte = unpackedBuffer.ReadByte();
                        // Running out of decompressed data ends the frame early, and the rest of
                        // the image is not written.
                        if (lowByte < 0 || highByte < 0) break;
                        int colorIndex = ((highByte & 15) << 8) | lowByte;
                        // pixelsLeft-- bounds the run, so a long run at the end never writes more
                        // than width × height pixels.
                        while (highByte >= 0 && pixelsLeft-- > 0)
                        {
                            Op.WriteDword(palette[colorIndex]); // Заменяем точку и ищем что там дальше 
                            highByte -= 16;
                        }
                    }
                    // Финальная подготовка
                    Op.sw.Close();
                    unpackedBuffer.Close();
                    Status.Value++;
                    k++;
                }
                catch (Exception e)
                {
                    Op.ThrowError("Ошибка чтения файла!\n\n" + e.Message, "Ошибка", "Прервано - ошибка чтения файла");
                    return;
                }
                
                // Проверки
                if (Op.CheckStopped()) return;
            }

            // Финальная подготовка
            Op.sr.Close();
            Status.Value++;
        }

        #endregion
    }

    /// <summary>
    /// Decodes FLIC animations (FLC, or FLI with the older magic): a 128-byte header, then frame
    /// blocks of type 0xF1FA. Their chunks update a persistent pixel buffer and 256-entry palette,
    /// and each frame is then written as a 32-bit BMP.
    /// </summary>
    public class Flc
    {
        #region Attributes

        public static readonly ArchiveType ArcType = ArchiveType.Flc;

        #endregion

        #region Methods - Static

        /// <summary>
        /// The word at offset 4, right after the header's first value, holds the FLC or FLI magic.
        /// </summary>
        public static bool DetectArchive()
        {
            Op.sr.Position = 4;
            int magic = Op.ReadWord();
            return magic == 0xAF12 || magic == 0xAF11; // FLC или старый FLI
        }

        public static bool DetectArchive(string archivePath)
        {
            try
            {
                Op.sr = new FileStream(archivePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                return DetectArchive();
            }
            catch
            {
                return false;
            }
            finally
            {
                if (Op.sr != null) Op.sr.Close();
            }
        }

        public static void UnpackArchive(string archivePath, string folderPath, int index, int count)
        {
            Status.Text = "Открываем архив " + archivePath + "...";
            // Считывание заголовка
            int frames, width, height;
            long position;
            try
            {
                Op.sr = new FileStream(archivePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                if (!DetectArchive())
                    throw new Exception("Это не FLC!");
                Op.sr.Position = 4;
                bool fli = Op.ReadWord() == 0xAF11;
                frames = Op.ReadWord(); // Без последнего кадра кольца
                width = Op.ReadWord();
                height = Op.ReadWord();
                Op.sr.Position = 80;
                // For FLC, the header value at offset 80 is the first frame's offset; FLI frames
                // always start at 128, the header size.
                position = fli ? 128 : Op.ReadDword();
            }
            catch (Exception e)
            {
                Op.ThrowError("Ошибка чтения файла!\n\n" + e.Message, "Ошибка", "Прервано - ошибка чтения файла");
                return;
            }

            // Подготовка
            Status.Maximum = (frames + 2) * count;
            Status.Value = (frames + 2) * index + 1;
            if (Op.CheckStopped()) return;

            // Каждый кадр меняет точки и палитру предыдущего
            byte[] pixels = new byte[width * height];
            int[] palette = new int[256];
            int k = 0;
            while (k < frames)
            {
                string currentFile = Path.GetFileNameWithoutExtension(archivePath) + "." + k.ToString("D4") + ".bmp";
                Status.Text = "Извлечение файла " + currentFile + "...";
                try
                {
                    // position always points at the next block, so a chunk loop that stops early
                    // cannot misalign later frames.
                    Op.sr.Position = position;
                    long size = Op.ReadDword();
                    int type = Op.ReadWord();
                    // A size under 6 would not move position past its own block header, so the
                    // loop could never end.
                    if (size < 6)
                        throw new Exception("Неверный размер блока!");
                    position += size;
                    // Прочие блоки (например, префикс 0xF100) пропускаем
                    if (type != 0xF1FA)
                        continue;
                    int chunks = Op.ReadWord();
                    // After the chunk count, 8 further frame-header bytes are skipped to reach the
                    // first chunk.
                    Op.sr.Position += 8;
                    while (chunks-- > 0)
                    {
                        long chunkStart = Op.sr.Position;
                        long chunkSize = Op.ReadDword();
                        int chunkType = Op.ReadWord();
                        // chunkSize includes its own 6-byte header, so the payload is chunkSize -
                        // 6 bytes; a short read throws and aborts the unpack.
                        byte[] data = new byte[chunkSize - 6];
                        if (Op.sr.Read(data, 0, data.Length) < data.Length)
                            throw new EndOfStreamException();
                        DecodeChunk(chunkType, data, pixels, palette, width);
                        // Seeking to chunkStart + chunkSize keeps the next chunk aligned even if
                        // the decoder used fewer bytes.
                        Op.sr.Position = chunkStart + chunkSize;
                    }

                    // Пишем кадр
                    Op.WriteBmpHeader(folderPath + "\\" + currentFile, width, height, 32);
                    // Pixels are written in buffer order through the current palette, one 32-bit
                    // value each.
                    for (int i = 0; i < pixels.Length; i++)
                        Op.WriteDword(palette[pixels[i]]);
                    Op.sw.Close();
                }
                catch (Exception e)
                {
                    Op.ThrowError("Ошибка чтения файла!\n\n" + e.Message, "Ошибка", "Прервано - ошибка чтения файла");
                    return;
                }
                Status.Value++;
                k++;

                // Проверки
                if (Op.CheckStopped()) return;
            }

            // Финальная подготовка
            Op.sr.Close();
            Status.Value++;
        }

        /// <summary>
        /// Little-endian 16-bit read that advances p; e.g. bytes 0x34, 0x12 give 0x1234.
        /// </summary>
        private static int ReadWord(byte[] data, ref int p)
        {
            p += 2;
            return data[p - 2] | data[p - 1] << 8;
        }

        /// <summary>
        /// Applies one chunk to pixels and palette in place, with p as the read cursor in data.
        /// Unrecognised types fall through the switch and leave both unchanged.
        /// </summary>
        private static void DecodeChunk(int type, byte[] data, byte[] pixels, int[] palette, int width)
        {
            int p = 0;
            switch (type)
            {
                case 4: // COLOR_256
                case 11: // COLOR_64, значения 0-63
                    // Each packet adds a skip byte to the running color index, then gives a count
                    // of RGB triples, where 0 means 256. Components are scaled to 0..255 and
                    // packed as 0xRRGGBB. Example for COLOR_64: 63 becomes 255, and 32 becomes
                    // 32*255/63 = 129.
                    int max = type == 4 ? 255 : 63;
                    for (int packets = ReadWord(data, ref p), color = 0; packets > 0; packets--)
                    {
                        color += data[p++];
                        int n = data[p++];
                        if (n == 0)
                            n = 256;
                        for (; n > 0; n--, p += 3)
                            palette[color++] = data[p] * 255 / max << 16 | data[p + 1] * 255 / max << 8 | data[p + 2] * 255 / max;
                    }
                    break;
                case 15: // BYTE_RUN
                    // Every line starts with a packet count byte that is ignored; runs are decoded
                    // until the line's width is filled.
                    for (int line = 0; line < pixels.Length; line += width)
                    {
                        p++; // Число пакетов не нужно
                        for (int x = line; x < line + width; )
                        {
                            // A negative count copies that many literal bytes, e.g. 0xFD copies
                            // the next 3; a non-negative count repeats the following byte that
                            // many times.
                            int n = (sbyte)data[p++];
                            if (n < 0)
                            {
                                Array.Copy(data, p, pixels, x, -n);
                                p -= n;
                                x -= n;
                            }
                            else
                            {
                                for (byte value = data[p++]; n > 0; n--)
                                    pixels[x++] = value;
                            }
                        }
                    }
                    break;
                case 12: // DELTA_FLI
                    // The header words give the first line and the number of lines. Each line has
                    // a packet count byte, and each packet has a column skip byte, then a signed
                    // count.
                    for (int line = ReadWord(data, ref p), lines = ReadWord(data, ref p); lines > 0; lines--, line++)
                    {
                        for (int packets = data[p++], x = line * width; packets > 0; packets--)
                        {
                            x += data[p++];
                            // The sign is the reverse of BYTE_RUN: positive copies n literal
                            // bytes, negative repeats the next byte -n times. Example: skip 4 and
                            // count 0xFE set columns 4 and 5 to the next byte.
                            int n = (sbyte)data[p++];
                            if (n > 0)
                            {
                                Array.Copy(data, p, pixels, x, n);
                                p += n;
                                x += n;
                            }
                            else
                            {
                                for (byte value = data[p++]; n < 0; n++)
                                    pixels[x++] = value;
                            }
                        }
                    }
                    break;
                case 7: // DELTA_FLC
                    // lines counts only lines that carry packets; the skip words below also
                    // advance line.
                    for (int lines = ReadWord(data, ref p), line = 0; lines > 0; lines--, line++)
                    {
                        int word;
                        // Words are read until one has both top bits clear; that word is the
                        // packet count. 0xC000 words hold a negative line skip, e.g. 0xFFFD is -3
                        // and moves line down by 3. 0x8000 words set the line's last pixel to
                        // their low byte. 0x4000 words are read and ignored.
                        while (((word = ReadWord(data, ref p)) & 0xC000) != 0)
                        {
                            if ((word & 0xC000) == 0xC000)
                                line -= (short)word; // Пропуск строк
                            else if ((word & 0xC000) == 0x8000)
                                pixels[line * width + width - 1] = (byte)word; // Последняя точка строки
                        }
                        for (int x = line * width; word > 0; word--)
                        {
                            x += data[p++];
                            // Counts are in 2-byte pixel pairs: positive copies 2n bytes, negative
                            // repeats one pair -n times and consumes only its 2 bytes.
                            int n = (sbyte)data[p++];
                            if (n > 0)
                            {
                                Array.Copy(data, p, pixels, x, 2 * n);
                                p += 2 * n;
                                x += 2 * n;
                            }
                            else
                            {
                                for (; n < 0; n++, x += 2)
                                {
                                    pixels[x] = data[p];
                                    pixels[x + 1] = data[p + 1];
                                }
                                p += 2;
                            }
                        }
                    }
                    break;
                case 13: // BLACK
                    // Every pixel becomes palette index 0.
                    Array.Clear(pixels, 0, pixels.Length);
                    break;
                case 16: // FLI_COPY
                    // The payload is the raw width × height pixels, uncompressed.
                    Array.Copy(data, pixels, pixels.Length);
                    break;
            }
        }

        #endregion
    }
}
