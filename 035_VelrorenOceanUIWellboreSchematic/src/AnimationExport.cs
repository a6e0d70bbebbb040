/*
 * Writes bitmaps as frames of an AVI file through the Windows AVIFile API, and re-encodes an
 * existing AVI into a new compressed one. Opening an existing file reads its rate, frame size, bit
 * depth, start and length at once. Opening a new file only creates it: the video stream is built
 * on the first AddFrame and sized from that bitmap. CompressMovie decodes each source frame into
 * an in-memory BMP and feeds it to a second instance whose stream goes through a CVID compressor.
 * CloseMovie must come last to release the streams and the file.
 */
#pragma warning disable 1591

namespace Velroren.Ocean.UI.WellboreSchematic
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Runtime.InteropServices;

    internal class AnimationExport
    {
        // File modes
        private const int OF_WRITE = 0x1;
        private const int OF_CREATE = 0x1000;  // create and truncate
        private const int OF_READWRITE = 0x2;

        /// <summary>
        /// Extra bytes copied after the pixel data, and added to the pixel offset, for frames below
        /// 16 bits per pixel, so the colour table goes into the in-memory BMP.
        /// </summary>
        private const int PALETTE_SIZE = 1024;
        /// <summary>
        /// Written as bfType at the start of each in-memory BMP that GetFrameAsBitmap builds.
        /// </summary>
        private const int BMP_MAGIC_COOKIE = 19778;

        /// <summary>
        /// Native file handle from AVIFileOpen; it is filled through ref in the constructor and
        /// released in CloseMovie.
        /// </summary>
        private readonly int aviFileHandler;
        /// <summary>
        /// Set only on the output instance that CompressMovie creates, through its object
        /// initializer; it makes writes go to compressedStream.
        /// </summary>
        private bool compressMovie;
        private IntPtr uncompressedStream;
        private IntPtr compressedStream;
        /// <summary>
        /// Byte size of one frame; it becomes the suggested buffer size and biSizeImage of the
        /// stream format.
        /// </summary>
        private int frameSize;
        private int frameWidth;
        private int frameHeight;
        private short bitsPerPixel;
        /// <summary>
        /// For a file opened for reading, this is the stream length. For a new file, it is the
        /// position the next AddFrame writes at, and it grows by one per frame.
        /// </summary>
        private int framesCount;
        /// <summary>
        /// Get-frame handle, nonzero only while CompressMovie runs; the finally block closes it and
        /// resets it to 0.
        /// </summary>
        private int frameObject;
        // The first frame in the AVI file.
        protected int firstFrame;
        /// <summary>
        /// True once a stream exists. AddFrame uses it to create the stream lazily, and CloseMovie
        /// returns early while it is false.
        /// </summary>
        private bool isInitialized;

        internal AnimationExport(string filePath, bool createNew)
        {
            this.MovieFilePath = filePath;
            // Each instance calls AVIFileInit; the matching AVIFileExit happens in CloseMovie.
            Avi32Wrapper.AVIFileInit();
            if (createNew)
            {
                if (0 != Avi32Wrapper.AVIFileOpen(
                    ref aviFileHandler,
                    this.MovieFilePath,
                    OF_CREATE | OF_WRITE,
                    0))
                {
                    throw new AnimationExportException("Exception in AVIFileOpen");
                }

                // A new file gets 24 fps by default. CompressMovie overrides this with the source
                // rate before any frame is added, which matters because the rate is fixed when the
                // stream is created.
                this.FramesPerSecond = 24;
            }
            else
            {
                if (0 !=
                    Avi32Wrapper.AVIFileOpen(
                    ref aviFileHandler,
                    this.MovieFilePath,
                    OF_READWRITE,
                    0))
                {
                    throw new AnimationExportException("Exception in AVIFileOpen");
                }

                // Only the first video stream ("vids", index 0) is read; any other streams in the
                // file are ignored.
                if (0 !=
                    Avi32Wrapper.AVIFileGetStream(
                    aviFileHandler,
                    out uncompressedStream,
                    Avi32Wrapper.MmioStringToFOURCC("vids", 0),
                    0))
                {
                    throw new AnimationExportException("Exception in AVIFileGetStream: ");
                }

                BitmapHeaderInfo bmih = new BitmapHeaderInfo();
                int sizeofBMIH = Marshal.SizeOf(bmih);

                Avi32Wrapper.AVIStreamReadFormat(uncompressedStream, 0, ref bmih, ref sizeofBMIH);

                AviStreamInfo streamInfo = GetAviStreamInfo(uncompressedStream);
                // Integer division drops fractions: a rate of 30000 over a scale of 1001 gives 29.
                this.FramesPerSecond = streamInfo.dwRate / streamInfo.dwScale;

                // The frame size comes from the stream rectangle, assuming it starts at 0,0. Bit
                // depth and image size come from the format header read just above.
                this.frameWidth = (int)streamInfo.rcFrame.right;
                this.frameHeight = (int)streamInfo.rcFrame.bottom;
                this.frameSize = bmih.biSizeImage;
                this.bitsPerPixel = bmih.biBitCount;
                this.firstFrame = Avi32Wrapper.AVIStreamStart((int)uncompressedStream);
                this.framesCount = Avi32Wrapper.AVIStreamLength((int)uncompressedStream);

                this.isInitialized = true;
            }
        }

        /// <summary>
        /// Writes one frame. The first call also creates the stream, using this bitmap's size and
        /// pixel format, so every later frame must match them. The caller's bitmap is flipped in
        /// place and stays flipped.
        /// </summary>
        internal void AddFrame(Bitmap bmp)
        {
            if (!this.isInitialized)
            {
                this.InitializeStream(bmp);
            }

            if (!this.isInitialized)
            {
                return;
            }

            // Rotating 180 degrees and then mirroring on X amounts to a vertical flip. This turns
            // the top-down rows of a GDI+ bitmap into the bottom-up row order of a DIB.
            bmp.RotateFlip(RotateFlipType.Rotate180FlipX);
            BitmapData bmpData = bmp.LockBits(
                new Rectangle(0, 0, bmp.Width, bmp.Height),
                ImageLockMode.ReadOnly,
                bmp.PixelFormat);

            // Writes one sample at position framesCount, passing Stride*Height bytes of locked
            // pixel data. For the output of CompressMovie, it goes to the compressor stream, which
            // wraps the uncompressed one.
            int res = Avi32Wrapper.AVIStreamWrite(
                this.compressMovie ? this.compressedStream : this.uncompressedStream,
                this.framesCount,
                1,
                bmpData.Scan0,
                bmpData.Stride * bmpData.Height,
                0,
                0,
                0);

            if (0 != res)
            {
                throw new AnimationExportException("Exception in VideoStreamWrite");
            }

            bmp.UnlockBits(bmpData);
            this.framesCount++;
        }

        /// <summary>
        /// The compressed stream is released before the uncompressed stream it wraps. Then the file
        /// is released and the AVIFile library exited. A new file that never received a frame skips
        /// all of this.
        /// </summary>
        internal void CloseMovie()
        {
            if (!this.isInitialized)
            {
                return;
            }

            if (this.compressMovie)
            {
                Avi32Wrapper.AVIStreamRelease(this.compressedStream);
            }

            Avi32Wrapper.AVIStreamRelease(this.uncompressedStream);
            Avi32Wrapper.AVIFileRelease(this.aviFileHandler);
            Avi32Wrapper.AVIFileExit();
        }

        /// <summary>
        /// Copies every frame of this opened movie into a new file at fileName through a CVID
        /// compressed stream. Only the directory is checked here; AVIFileOpen reports any other
        /// failure.
        /// </summary>
        internal void CompressMovie(string fileName)
        {
            if (!Directory.Exists(Path.GetDirectoryName(fileName)))
            {
                throw new ArgumentException("Directory must exist", "fileName");
            }

            // compressMovie must be set before the first AddFrame on movieOut, because that call
            // decides which streams to create.
            AnimationExport movieOut = new AnimationExport(fileName, true) { compressMovie = true, FramesPerSecond = this.FramesPerSecond };
            // Describes the decoded format wanted from the frame reader: the source bit depth,
            // uncompressed, with width and height left at zero.
            var bmiHeader = new BitmapHeaderInfo()
                {
                    biBitCount = this.bitsPerPixel,
                    biClrImportant = 0,
                    biClrUsed = 0,
                    biCompression = 0,
                    biPlanes = 1,
                    biSize = Marshal.SizeOf(typeof(BitmapHeaderInfo)),
                    biXPelsPerMeter = 0,
                    biYPelsPerMeter = 0,
                    biHeight = 0,
                    biWidth = 0
                };

            this.frameObject = Avi32Wrapper.AVIStreamGetFrameOpen(this.uncompressedStream, ref bmiHeader);
            if (0 == this.frameObject)
            {
                throw new AnimationExportException("Exception in VideoStreamGetFrameOpen!");
            }

            try
            {
                // Frame 0 is written first. The loop below continues from 1, so the output holds
                // framesCount frames.
                using (Bitmap firstFrame = GetFrameAsBitmap(0))
                { 
                    movieOut.AddFrame(firstFrame);
                }

                for (int i = 1; i < this.framesCount; i++)
                {
                    using (Bitmap bmp = GetFrameAsBitmap(i))
                    {
                        movieOut.AddFrame(bmp);
                    }
                }
            }
            finally
            {
                // Runs even when decoding or writing fails, so the output file is released and the
                // get-frame handle is closed.
                movieOut.CloseMovie();

                if (this.frameObject != 0)
                {
                    Avi32Wrapper.AVIStreamGetFrameClose(this.frameObject);
                    this.frameObject = 0;
                }
            }
        }

        internal int FramesPerSecond { get; set; }

        internal string MovieFilePath { get; set; }

        /// <summary>
        /// Measures the first bitmap to size the stream. For example, a 100×50 image at 24 bits per
        /// pixel has a stride of 300 bytes (rows are padded to 4 bytes), so frameSize is 15000.
        /// </summary>
        private void InitializeStream(Bitmap firstFrameBitmap)
        {
            BitmapData bmpData = firstFrameBitmap.LockBits(new Rectangle(0, 0, firstFrameBitmap.Width, firstFrameBitmap.Height), ImageLockMode.ReadOnly, firstFrameBitmap.PixelFormat);
            this.frameSize = bmpData.Stride * bmpData.Height;
            this.frameWidth = firstFrameBitmap.Width;
            this.frameHeight = firstFrameBitmap.Height;
            this.bitsPerPixel = ConvertPixelFormatToBitCount(firstFrameBitmap.PixelFormat);
            firstFrameBitmap.UnlockBits(bmpData);
            this.CreateMovieStream();
            this.isInitialized = true;
        }

        /// <summary>
        /// Fills a stream-info struct for the given stream and throws on any nonzero result.
        /// </summary>
        private static AviStreamInfo GetAviStreamInfo(IntPtr aviStream)
        {
            AviStreamInfo sti = new AviStreamInfo();
            if (0 != Avi32Wrapper.AVIStreamInfo(aviStream, ref sti, Marshal.SizeOf(sti)))
            {
                throw new AnimationExportException("Exception in VideoStreamInfo");
            }

            return sti;
        }

        /// <summary>
        /// The uncompressed stream is always created. When compressing, the format is set on the
        /// compressor stream, and frames go there; otherwise it is set on the plain stream.
        /// </summary>
        private void CreateMovieStream()
        {
            CreateStreamUnformated();
            if (this.compressMovie)
            {
                CreateCompressedStream();
            }
            else
            {
                SetStreamFormat(uncompressedStream);
            }
        }

        /// <summary>
        /// Rate and scale come from FramesPerSecond. The loop multiplies both by 10 until the rate
        /// is whole. Since FramesPerSecond is an int, the loop ends at once: 24 fps gives a rate of
        /// 24 over a scale of 1.
        /// </summary>
        private void CreateStreamUnformated()
        {
            double fps = this.FramesPerSecond;
            int scale = 1;
            while (fps != (long)fps)
            {
                fps *= 10;
                scale *= 10;
            }
            
            AviStreamInfo sti = new AviStreamInfo()
            {
                fccType = Avi32Wrapper.MmioStringToFOURCC("vids", 0),
                fccHandler = Avi32Wrapper.MmioStringToFOURCC("CVID", 0),
                dwFlags = 0,
                dwCaps = 0,
                wPriority = 0,
                wLanguage = 0,
                dwScale = scale,
                dwRate = (int)fps,
                dwStart = 0,
                dwLength = 0,
                dwInitialFrames = 0,
                dwSuggestedBufferSize = this.frameSize,
                dwQuality = -1,
                dwSampleSize = 0,
                rcFrame = new Rect { top = 0, left = 0, bottom = (uint)this.frameHeight, right = (uint)this.frameWidth },
                dwEditCount = 0,
                dwFormatChangeCount = 0,
                szName = new UInt16[64]
            };

            if (0 != Avi32Wrapper.AVIFileCreateStream(this.aviFileHandler, out this.uncompressedStream, ref sti))
            {
                throw new AnimationExportException("Exception in AVIFileCreateStream");
            }
        }

        /// <summary>
        /// Reads the bit count from the enum name. "Format24bppRgb" takes the two characters "24"
        /// and gives 24. "Format8bppIndexed" takes "8b"; its second character is not a digit, so
        /// only "8" is parsed.
        /// </summary>
        private static short ConvertPixelFormatToBitCount(PixelFormat format)
        {
            var strFormat = format.ToString();
            if (strFormat.Substring(0, 6) != "Format")
            {
                throw new AnimationExportException("Unknown pixel format: " + strFormat);
            }

            var formatNum = strFormat.Substring(6, 2);
            if (char.IsNumber(formatNum[1]))
            {
                return short.Parse(formatNum);
            }

            return short.Parse(formatNum[0].ToString());
        }

        /// <summary>
        /// Wraps uncompressedStream in a CVID compressor with quality 1000 and no key-frame or
        /// interleave settings, then gives the compressor the frame format.
        /// </summary>
        private void CreateCompressedStream() 
        {
            var compressionOptions = new CompressionOptions()
            {
                fccType = (uint)Avi32Wrapper.MmioStringToFOURCC("vids", 0),
                fccHandler = (uint)Avi32Wrapper.MmioStringToFOURCC("CVID", 0),
                dwKeyFrameEvery = 0,
                dwQuality = 1000,
                dwFlags = 0,
                dwBytesPerSecond = 0,
                lpFormat = (IntPtr)0,
                cbFormat = 0,
                lpParms = (IntPtr)0,
                cbParms = 0,
                dwInterleaveEvery = 0
            };

            if (0 != Avi32Wrapper.AVIMakeCompressedStream(
                out this.compressedStream,
                this.uncompressedStream,
                ref compressionOptions,
                0))
            {
                throw new AnimationExportException("Exception in AVIMakeCompressedStream");
            }

            SetStreamFormat(compressedStream);
        }

        /// <summary>
        /// Sets an uncompressed format at position 0: positive height, one plane, the measured bit
        /// depth and image size.
        /// </summary>
        private void SetStreamFormat(IntPtr aviStream)
        {
            BitmapHeaderInfo bmi = new BitmapHeaderInfo
            {
                biSize = Marshal.SizeOf(typeof(BitmapHeaderInfo)),
                biWidth = this.frameWidth,
                biHeight = this.frameHeight,
                biPlanes = 1,
                biBitCount = this.bitsPerPixel,
                biSizeImage = this.frameSize
            };

            if (0 != Avi32Wrapper.AVIStreamSetFormat(aviStream, 0, ref bmi, bmi.biSize))
            {
                throw new AnimationExportException("Error in VideoStreamSetFormat");
            }
        }

        /// <summary>
        /// Decodes one frame through the open get-frame handle and returns it as a new 32-bit ARGB
        /// bitmap, which the caller must dispose. frameObject must already be open, as
        /// CompressMovie does.
        /// </summary>
        private Bitmap GetFrameAsBitmap(int frameNumber)
        {
            if (frameNumber > this.framesCount)
            {
                throw new AnimationExportException("Invalid frame position: " + frameNumber);
            }

            // The result is the address of a packed DIB: the bitmap header comes first, and the
            // pixel data starts right after it.
            int intBMI = Avi32Wrapper.AVIStreamGetFrame(this.frameObject, this.firstFrame + frameNumber);

            BitmapHeaderInfo bmi = (BitmapHeaderInfo)Marshal.PtrToStructure(new IntPtr(intBMI), typeof(BitmapHeaderInfo));
            if (bmi.biSizeImage < 1)
            {
                throw new AnimationExportException("Exception in VideoStreamGetFrame");
            }

            int intFrameBits = intBMI + Marshal.SizeOf(bmi);
            // Below 16 bits per pixel, PALETTE_SIZE more bytes are copied from after the header,
            // so the colour table comes along with the pixels.
            byte[] frameBits = bmi.biBitCount < 16 ? new byte[bmi.biSizeImage + PALETTE_SIZE] : new byte[bmi.biSizeImage];
            Marshal.Copy(new IntPtr(intFrameBits), frameBits, 0, frameBits.Length);
            // Turns the header back into raw bytes through unmanaged memory, so it can be written
            // verbatim after the file header.
            byte[] bmiBits = new byte[Marshal.SizeOf(bmi)];
            IntPtr structPtr = Marshal.AllocHGlobal(bmiBits.Length);
            Marshal.StructureToPtr(bmi, structPtr, false);
            Marshal.Copy(new IntPtr(structPtr.ToInt32()), bmiBits, 0, bmiBits.Length);
            Marshal.FreeHGlobal(structPtr);

            BitmapFileHeader bmfh = new BitmapFileHeader
            {
                bfType = BMP_MAGIC_COOKIE,
                bfSize = 55 + bmi.biSizeImage,
                bfReserved1 = 0,
                bfReserved2 = 0
            };
            // With Pack = 1, the header is 40 bytes and the file header 14, so pixels start at
            // offset 54. With the colour table, they start at 1078.
            bmfh.bfOffBits = Marshal.SizeOf(bmi) + Marshal.SizeOf(bmfh);
            if (bmi.biBitCount < 16)
            {
                bmfh.bfOffBits += PALETTE_SIZE;
            }

            using (var ms = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(ms))
                {
                    // Fields are written one by one, 2+4+2+2+4 bytes, matching the packed
                    // file-header layout without marshalling the struct.
                    writer.Write(bmfh.bfType);
                    writer.Write(bmfh.bfSize);
                    writer.Write(bmfh.bfReserved1);
                    writer.Write(bmfh.bfReserved2);
                    writer.Write(bmfh.bfOffBits);
                    writer.Write(bmiBits);
                    writer.Write(frameBits);
                    // The stream position is left at the end after writing, yet the code relies on
                    // FromStream to decode the BMP from this buffer.
                    using (var img = (Bitmap)Bitmap.FromStream(ms))
                    {
                        // The image is redrawn into a fresh bitmap because the decoded image stays
                        // tied to the memory stream, which is disposed when the using blocks end.
                        // As a result, every frame handed to the output movie is 32-bit ARGB.
                        var img2 = new System.Drawing.Bitmap(img.Width, img.Height);
                        using (Graphics g = Graphics.FromImage(img2))
                        {
                            g.DrawImage(img, 0, 0);
                        }

                        return img2;
                    }
                }
            }
        }

        /// <summary>
        /// Thrown for any nonzero AVIFile result or unsupported input. It carries only a message.
        /// </summary>
        [Serializable]
        internal class AnimationExportException : Exception
        {
            internal AnimationExportException(string message) : base(message)
            {
            }
        }

        /// <summary>
        /// P/Invoke entry points. Callers treat a zero return as success. File and get-frame
        /// handles are passed as int, stream pointers as IntPtr.
        /// </summary>
        private static class Avi32Wrapper
        {
            #region declarations for AVI functions

            [DllImport("avifil32.dll")]
            internal static extern int AVIStreamWrite(
                IntPtr aviStream,
                int lStart,
                int lSamples,
                IntPtr lpBuffer,
                int cbBuffer,
                int dwFlags,
                int dummy1,
                int dummy2
                );

            [DllImport("avifil32.dll")]
            internal static extern int AVIFileCreateStream(
                int pfile,
                out IntPtr ppavi,
                ref AviStreamInfo ptrStreaminfo
                );

            [DllImport("avifil32.dll")]
            internal static extern int AVIStreamRelease(IntPtr aviStream);

            [DllImport("avifil32.dll")]
            internal static extern void AVIFileInit();

            [DllImport("avifil32.dll")]
            internal static extern int AVIFileOpen(
                ref int ppfile,
                string szFile,
                int uMode,
                int pclsidHandler
                );

            [DllImport("avifil32.dll")]
            internal static extern int AVIFileRelease(int pfile);

            [DllImport("avifil32.dll")]
            internal static extern void AVIFileExit();

            [DllImport("avifil32.dll")]
            internal static extern int AVIStreamInfo(
                IntPtr pAVIStream,
                ref AviStreamInfo psi,
                int lSize
                );

            [DllImport("avifil32.dll")]
            internal static extern int AVIStreamGetFrame(
                int pGetFrameObj,
                int lPos
                );

            [DllImport("avifil32.dll")]
            internal static extern int AVIMakeCompressedStream(
                out IntPtr ppsCompressed,
                IntPtr aviStream,
                ref CompressionOptions ao,
                int dummy
                );

            [DllImport("avifil32.dll")]
            internal static extern int AVIStreamSetFormat(
                IntPtr aviStream,
                int lPos,
                ref BitmapHeaderInfo lpFormat,
                int cbFormat
                );

            [DllImport("avifil32.dll")]
            internal static extern int AVIStreamGetFrameClose(
                int pGetFrameObj
                );

            [DllImport("avifil32.dll")]
            internal static extern int AVIStreamGetFrameOpen(
                IntPtr pAVIStream,
                ref BitmapHeaderInfo bih
                );

            [DllImport("avifil32.dll")]
            internal static extern int AVIFileGetStream(
                int pfile,
                out IntPtr ppavi,
                int fccType,
                int lParam
                );

            [DllImport("avifil32.dll")]
            internal static extern int AVIStreamReadFormat(
                IntPtr aviStream,
                int lPos,
                ref BitmapHeaderInfo lpFormat,
                ref int cbFormat
                );

            [DllImport("avifil32.dll")]
            internal static extern int AVIStreamLength(
                int pavi
                );

            [DllImport("avifil32.dll")]
            internal static extern int AVIStreamStart(
                int pavi
                );

            /// <summary>
            /// Packs a four-character code string, such as "vids" or "CVID", into the int form that
            /// the stream and compression structures store.
            /// </summary>
            [DllImport("winmm.dll", EntryPoint = "mmioStringToFOURCCA")]
            internal static extern int MmioStringToFOURCC(
                string sz,
                int uFlags
                );
            #endregion
        }

        #region declarations of structures
        /// <summary>
        /// These structures are packed with no padding, so their fields line up byte for byte with
        /// the native layouts they are passed as.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct Rect
        {
            public UInt32 left;
            public UInt32 top;
            public UInt32 right;
            public UInt32 bottom;
        }

        /// <summary>
        /// Passed by ref to AVIStreamInfo when reading and to AVIFileCreateStream when writing.
        /// szName is marshalled inline as 64 16-bit characters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct AviStreamInfo
        {
            public Int32 fccType;
            public Int32 fccHandler;
            public Int32 dwFlags;
            public Int32 dwCaps;
            public Int16 wPriority;
            public Int16 wLanguage;
            public Int32 dwScale;
            public Int32 dwRate;
            public Int32 dwStart;
            public Int32 dwLength;
            public Int32 dwInitialFrames;
            public Int32 dwSuggestedBufferSize;
            public Int32 dwQuality;
            public Int32 dwSampleSize;
            public Rect rcFrame;
            public Int32 dwEditCount;
            public Int32 dwFormatChangeCount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public UInt16[] szName;
        }

        /// <summary>
        /// Used both as the stream format and as the header of the in-memory BMP, so its size,
        /// found by Marshal.SizeOf, affects the pixel offsets in GetFrameAsBitmap.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct BitmapHeaderInfo
        {
            public int biSize;
            public int biWidth;
            public int biHeight;
            public short biPlanes;
            public short biBitCount;
            public int biCompression;
            public int biSizeImage;
            public int biXPelsPerMeter;
            public int biYPelsPerMeter;
            public int biClrUsed;
            public int biClrImportant;
        }

        /// <summary>
        /// Never marshalled as a whole: GetFrameAsBitmap writes each field through BinaryWriter,
        /// and Marshal.SizeOf only supplies its 14-byte size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct BitmapFileHeader
        {
            internal Int16 bfType;
            internal Int32 bfSize;
            internal Int16 bfReserved1;
            internal Int16 bfReserved2;
            internal Int32 bfOffBits;
        }

        /// <summary>
        /// Compressor settings handed by ref to AVIMakeCompressedStream. Zero pointers and sizes
        /// mean no extra format or parameter block is supplied.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct CompressionOptions
        {
            internal UInt32 fccType;
            internal UInt32 fccHandler;
            internal UInt32 dwKeyFrameEvery;
            internal UInt32 dwQuality;
            internal UInt32 dwBytesPerSecond;
            internal UInt32 dwFlags;
            internal IntPtr lpFormat;
            internal UInt32 cbFormat;
            internal IntPtr lpParms;
            internal UInt32 cbParms;
            internal UInt32 dwInterleaveEvery;
        }
        #endregion
    }
}
