using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ImageMagick;
using Microsoft.Win32;
using IronOcr.Languages;
using System.Threading;


namespace IronOcr
{
    /// <summary>
    /// Represent the quality and features of the OCR analysis 
    /// Must be set before performing an operation .
    /// </summary>
    /// <example>
    /// Sample:
    /// <code>
    /// var Ocr = new IronOcr.AdvancedOcr();
    /// Ocr.ColorSpace = Ocr.OcrColorSpace.Color;
    /// Ocr.Strategy = Ocr.OcrStrategy.Fast;
    /// Ocr.InputImageType = Ocr.InputTypes.AutoDetect;
    /// // You must set the Language before performing an OCR operation. Here we set it to "French".
    /// Ocr.Language = Languages.French.OcrLanguagePack;
    /// // call Read() or ReadMultiThreaded to perform OCR ...
    /// </code>
    /// </example>
    public partial class AdvancedOcr
    {
        /// <summary>
        /// Left unset, these fields take their first enum members: GrayScale, Fast and AutoDetect.
        /// </summary>
        public OcrColorSpace ColorSpace;
        public OcrStrategy Strategy;
        public InputTypes InputImageType;

        static AdvancedOcr()
        {
            // Failures here are ignored so that the type can still be used. An exception escaping
            // a static constructor would make every later use throw TypeInitializationException.
            try
            {
                // Allow IronOCR to use a shared cache directory with other AnyCPU apps and IIS instances
                // Can also be set in application_start()
                MagickAnyCPU.HasSharedCacheDirectory = true;
            }
            catch { }
        }

        public IOcrLanguagePack Language = English.OcrLanguagePack;
        public bool DetectWhiteTextOnDarkBackgrounds = true;
        public bool RotateAndStraighten = true;
        public bool CleanBackgroundNoise = true;
        public bool EnhanceContrast = true;
        public bool EnhanceResolution = true;
        public bool ReadBarCodes = true;
        public int ColorDepth = 4;
        public string AcceptedOcrCharacters = string.Empty;


        //======================SIMPLE PUBLIC API================

        /// <summary>   
        /// Read an Image, one or multiple images, PDFs or Bitmap 
        /// </summary>
        /// <example>
        /// 
        /// <code>
        /// using IronOcr;
        /// string OcrResult =  new AdvancedOcr().Read("MyImageFile.png").Text;
        /// string OcrResult =  new AdvancedOcr().Read(Bitmap).Text;
        /// string OcrResult =  new AdvancedOcr().Read(Image).Text;
        /// string OcrResult =  new AdvancedOcr().Read("ScannedPdf.pdf").Text;
        /// var Ocr = new IronOcr.AdvancedOcr { CleanBackgroundNoise = true, EnhanceContrast = true, EnhanceResolution = true, Language = IronOcr.Languages.English.OcrLanguagePack, Strategy = IronOcr.AdvancedOcr.OcrStrategy.Fast, ColorSpace = IronOcr.AdvancedOcr.OcrColorSpace.Color,DetectWhiteTextOnDarkBackgrounds = false, InputImageType = AdvancedOcr.InputTypes.AutoDetect, RotateAndStraighten = true, ColorDepth = 4 };
        /// var Result = Ocr.Read("MyImage.png");
        ///           
        /// </code>
        /// </example>
        public OcrResult Read(string ImageFilePath)
        {
            // The extension is lowercased before it is compared. A match is sent to ReadPdf and
            // every page is read.
            if (Path.GetExtension(ImageFilePath).ToLower() == y.gm(2127594457))
            {
                return ReadPdf(ImageFilePath, (IEnumerable<int>)null);
            }
            try
            {
                // Use System.Drawing.Image to allow loading of some obsolete graphics formats that ImageMagick does not support
                using (var IMG = (Bitmap)System.Drawing.Image.FromFile(ImageFilePath))
                {
                    return Read(IMG);
                }
            }
            catch (Exception ex)
            {
                // Any failure in the try, including one during recognition, is rethrown as a
                // FileLoadException naming the path, with the original attached.
                throw new FileLoadException(ImageFilePath + y.gm(2127594468), ex);
            }
        }


        public OcrResult Read(IEnumerable<string> ImageFilePaths)
        {
            var pages = new List<MagickImage>();
            // A file matching the PDF test that fails to render stops the whole call. Any other
            // file that fails to load is reported on the console and skipped, and the rest are
            // still read.
            foreach (var filepath in ImageFilePaths)
            {
                if (Path.GetExtension(filepath).ToLower() == y.gm(2127594457))
                {
                    try
                    {
                        pages.AddRange(RenderPdfPages(filepath, null));
                        continue;
                    }
                    catch
                    {
                        throw new FileLoadException(y.gm(2127596549) + filepath + y.gm(2127596570));
                    }
                }
                try
                {
                    var magick_img = new MagickImage(filepath);

                    pages.Add(magick_img);
                }
                catch
                {
                    Console.WriteLine(y.gm(2127596600) + filepath + y.gm(2127594468));
                }
            }
            return RecognizePages(pages.Where((x) => x != null), null, 4);
        }



        /// <summary>
        /// Scan an Image
        /// </summary>
        public OcrResult Read(System.Drawing.Image Image)
        {
            return Read((System.Drawing.Bitmap)Image);
        }



        /// <summary>
        /// Scan Multiple Images
        /// Fast performance wher input objects are already in memory.
        /// </summary>
        public OcrResult Read(IEnumerable<System.Drawing.Image> Images)
        {
            // Each Image must be a Bitmap at run time, or the cast throws InvalidCastException.
            // Null entries are not filtered here, unlike in ReadMultiThreaded.
            IEnumerable<MagickImage> pages = Images.Select((x) => new MagickImage((System.Drawing.Bitmap)x));
            return RecognizePages(pages, null, 4);
        }

        /// <summary>
        /// Scan an Image
        /// </summary>
        public OcrResult Read(System.Drawing.Bitmap Bitmap)
        {
            return RecognizeBitmap(Bitmap, null);
        }


        /// <summary>
        /// Scan Many Bitmap Images from memory.
        /// Fast performance wher input objects are already in memory.
        /// </summary>
        public OcrResult Read(IEnumerable<System.Drawing.Bitmap> Bitmaps)
        {
            IEnumerable<MagickImage> pages = Bitmaps.Select((x) => new MagickImage(x));
            return RecognizePages(pages, null, 4);
        }



        /// <summary>
        /// Scan a specific area of an PDF Document
        /// Where the Tesseract Engine is unable to scan a document perfectly you can crop the PDF document to the specific area. it will be converted to image in memory 
        /// and then scanned.
        /// You can hint the document to scan in pixels from the top left. 
        /// </summary>
        public OcrResult ReadPdf(string PdfFilePath, IEnumerable<int> PageRange = null)
        {
            IEnumerable<MagickImage> pages = RenderPdfPages(PdfFilePath, PageRange);
            return RecognizePages(pages, null, 4);
        }

        /// <summary>
        /// Scan a specific area of an PDF Document
        /// Where the Tesseract Engine is unable to scan a document perfectly you can crop the PDF document to the specific area. it will be converted to image in memory 
        /// and then scanned.
        /// You can hint the document to scan in pixels from the top left. 
        /// </summary>
        public OcrResult ReadPdf(string PdfFilePath, Rectangle CropArea, IEnumerable<int> PageRange = null)
        {
            IEnumerable<MagickImage> pages = RenderPdfPages(PdfFilePath, PageRange);
            return RecognizePages(pages, CropArea, 4);
        }



        public OcrResult ReadPdf(byte[] PdfBinaryData, IEnumerable<int> PageRange = null)
        {
            IEnumerable<MagickImage> pages = WriteTempPdf(PdfBinaryData, PageRange);
            return RecognizePages(pages, null, 4);
        }


        public OcrResult ReadPdf(byte[] PdfBinaryData, Rectangle CropArea, IEnumerable<int> PageRange = null)
        {
            IEnumerable<MagickImage> pages = WriteTempPdf(PdfBinaryData, PageRange);
            return RecognizePages(pages, CropArea, 4);
        }




        /// <summary>
        /// Scan a specific page of a PDF Document.
        /// Where the Tesseract Engine is unable to scan a document perfectly you can target the specific area. it will be converted to image in memory 
        /// and then scanned.
        /// </summary>
        public OcrResult ReadPdf(string PdfFilePath, int PageNumber)
        {
            IEnumerable<MagickImage> pages = RenderPdfPages(PdfFilePath, new int[] { PageNumber });
            return RecognizePages(pages, null, 4);
        }
      

        /// <summary>
        /// Scan a specific page of a PDF Document.
        /// Where the Tesseract Engine is unable to scan a document perfectly you can target the specific area. it will be converted to image in memory 
        /// and then scanned.
        /// </summary>
        public OcrResult ReadPdf(string PdfFilePath, Rectangle CropArea, int PageNumber)
        {
            IEnumerable<MagickImage> pages = RenderPdfPages(PdfFilePath, new int[] { PageNumber });
            return RecognizePages(pages, CropArea, 4);
        }
        /// <summary>
        /// Scan a specific page of a PDF Document.
        /// Where the Tesseract Engine is unable to scan a document perfectly you can target the specific area. it will be converted to image in memory 
        /// and then scanned.
        /// </summary>
        public OcrResult ReadPdf(byte[] PdfBinaryData, int PageNumber)
        {
            return ReadPdf(PdfBinaryData, new int[] { PageNumber });
        }
        public OcrResult ReadPdf(byte[] PdfBinaryData, Rectangle CropArea, int PageNumber)
        {
            return ReadPdf(PdfBinaryData, CropArea, new int[] { PageNumber });
        }

        public OcrResult ReadPdf(Stream PdfStreamData, int PageNumber)
        {
            return ReadPdf(PdfStreamData, new int[] { PageNumber });
        }
        public OcrResult ReadPdf(Stream PdfStreamData, Rectangle CropArea, int PageNumber)
        {
            return ReadPdf(PdfStreamData, CropArea, new int[] { PageNumber });
        }
        public OcrResult ReadPdf(Stream PdfStreamData, IEnumerable<int> PageRange = null)
        {
            // Get Byte from it

            byte[] bytes;
            try
            {
                using (var br = new BinaryReader(PdfStreamData))
                {
                    // This needs a seekable stream; Length throws on one that is not, and that
                    // error is wrapped below. Reading starts at the stream's current position.
                    // Disposing the BinaryReader also closes the caller's stream.
                    bytes = br.ReadBytes((Int32)PdfStreamData.Length);
                }
            }
            catch (Exception ex)
            {
                throw new FileLoadException(y.gm(2127596613), ex);
            }
            var pages = WriteTempPdf(bytes, PageRange);

            return RecognizePages(pages, null, 4);
        }

        public OcrResult ReadPdf(Stream PdfStreamData, Rectangle CropArea, IEnumerable<int> PageRange = null)
        {
            // Get Byte from it

            byte[] bytes;
            try
            {
                using (var br = new BinaryReader(PdfStreamData))
                {
                    bytes = br.ReadBytes((Int32)PdfStreamData.Length);
                }
            }
            catch (Exception ex)
            {
                throw new FileLoadException(y.gm(2127596613), ex);
            }
            var pages = WriteTempPdf(bytes, PageRange);
            return RecognizePages(pages, CropArea, 4);
        }


        internal static IEnumerable<MagickImage> WriteTempPdf(byte[] bytes, IEnumerable<int> PageRange)
        {
            // The file name comes from the array's hash code, which for an array depends on the
            // instance, not on its bytes.
            var IronOcrTemp = Path.Combine(Path.GetTempPath(), y.gm(2127596677), string.Concat(bytes.GetHashCode(), y.gm(2127594457)));
            // Save the data out as a temporary PDF file

            string TempPath;
            try
            {
                // If the subdirectory cannot be created, the file is written straight into the
                // temp directory instead.
                Directory.CreateDirectory(Path.GetDirectoryName(IronOcrTemp));
                TempPath = IronOcrTemp;
            }
            catch
            {
                // If the sub directory cannot be created, write directly to the system temp directory
                TempPath = Path.Combine(Path.GetTempPath(), string.Concat(bytes.GetHashCode(), y.gm(2127594457)));
            }
            try
            {
                // Write a file to the temporary folder
                File.WriteAllBytes(TempPath, bytes);
            }
            catch (Exception ex)
            {
                throw new FileLoadException(y.gm(2127596695) + TempPath + y.gm(2127596780), ex);
            }
            return RenderPdfPages(TempPath, PageRange);

         }




        /// <summary>
        /// Loads a PDF File into Memory and converts each page to a Magick Image
        /// </summary>
        internal static IEnumerable<MagickImage> RenderPdfPages(string PdfFilePath, IEnumerable<int> PageRange)
        {

            // The file is checked before the PDF library is initialised, so a missing file fails
            // without loading it.
            if (!File.Exists(PdfFilePath))
            {
                throw new FileLoadException(string.Format(y.gm(2127596813), PdfFilePath));
            }
            // Load Pdf Library 
            LibPdfium.Api.Init(OcrBinaryDeployment.AdaptiveDeployment.DeployDefault(IronOcrInstallation.InstallationPath));


            try
            {
                // retrieve images from PDF Document
                var pages = LibPdfium.Api.PdfToImage(PdfFilePath, y.gm(2127596862) + Environment.OSVersion.Version.ToString()).ToArray();

                // If not null return a subset of the PDF Pages
                if (PageRange != null && PageRange.Count() > 0)
                {
                    var list_pages = new List<MagickImage>();
                    //loop through page numbers
                    foreach (var page_numebr in PageRange)
                    {
                        if (page_numebr < 1)
                            throw new IndexOutOfRangeException(y.gm(2127596874));
                        if (page_numebr > pages.Count())
                            throw new IndexOutOfRangeException(y.gm(2127596956) + page_numebr + y.gm(2127597006));
                        list_pages.Add(pages[page_numebr - 1]);
                    }
                    pages = list_pages.ToArray();
                }

                return pages;
            }
            catch (Exception Ex)
            {
                // Every failure in this block ends up here as a FileLoadException with the
                // original as inner exception, including the page-range errors thrown above.
                throw new FileLoadException(y.gm(2127597024), Ex);
            }

        }






        //======================= Cropped reads===============================

        public OcrResult Read(string ImageFilePath, Rectangle CropArea)
        {
            // Unlike Read(string), this path is not checked for the PDF extension, and load errors
            // are not wrapped.
            using (var IMG = (Bitmap)System.Drawing.Image.FromFile(ImageFilePath))
            {
                return Read(IMG, CropArea);
            }
        }
        /// <param name="CropArea">The area of the document to scan</param>
        public OcrResult Read(System.Drawing.Image Image, Rectangle CropArea)
        {
            return Read((System.Drawing.Bitmap)Image, CropArea);
        }
        /// <param name="CropArea">The area of the document to scan</param>
        public OcrResult Read(System.Drawing.Bitmap Bitmap, Rectangle CropArea)
        {
            return RecognizeBitmap(Bitmap, CropArea);
        }


        //======================Multi-threaded file list reads ================


        IEnumerable<MagickImage> LoadImages(IEnumerable<string> ImageFilePaths)
        {
            List<MagickImage> magick_images = new List<MagickImage>();
            foreach (var filepath in ImageFilePaths)
            {
                // Null or empty paths are skipped. Load errors from non-PDF files reach the caller
                // unwrapped.
                if (string.IsNullOrEmpty(filepath))
                    continue;
                if (Path.GetExtension(filepath).ToLower() == y.gm(2127594457))
                    magick_images.AddRange(RenderPdfPages(filepath, null));
                else
                    magick_images.Add(new MagickImage(filepath));
            }
            return magick_images;
        }


        //======================Multiple Image Reads ********************
        /// <summary>
        /// Scans multiple files but only between 1 and 8 threads depending on your processor capability and OS loads.
        /// </summary>
        /// <param name="MaximumNumberOfThreads">The maximum number of threads that will be attempted. Should be between 1 and 8</param>

        public OcrResult ReadMultiThreaded(IEnumerable<string> ImageFilePaths, int MaximumNumberOfThreads = 4)
        {
            IEnumerable<MagickImage> pages = LoadImages(ImageFilePaths);
            return RecognizePages(pages, null, MaximumNumberOfThreads);
        }


        /// <summary>
        /// Scans multiple images
        /// Fast performance wher input objects are already in memory.
        /// </summary>
        /// <param name="MaximumNumberOfThreads">The maximum number of threads that will be attempted. Should be between 1 and 8</param>
        public OcrResult ReadMultiThreaded(IEnumerable<System.Drawing.Image> Images, int MaximumNumberOfThreads = 4)
        {
            // Null entries are dropped before conversion, so they take no page number.
            IEnumerable<MagickImage> pages = Images.Where((x) => x != null).Select((x) => new MagickImage((System.Drawing.Bitmap)x));
            return RecognizePages(pages, null, MaximumNumberOfThreads);
        }


        /// <summary>
        /// Scans multiple images
        /// Fast performance wher input objects are already in memory.
        /// </summary>
        /// <param name="MaximumNumberOfThreads">The maximum number of threads that will be attempted. Should be between 1 and 8</param> 
        public OcrResult ReadMultiThreaded(IEnumerable<System.Drawing.Bitmap> Bitmaps, int MaximumNumberOfThreads = 4)
        {
            IEnumerable<MagickImage> pages = Bitmaps.Where((x) => x != null).Select((x) => new MagickImage(x));
            return RecognizePages(pages, null, MaximumNumberOfThreads);
        }


        public OcrResult ReadMultiThreaded(IEnumerable<string> ImageFilePaths, Rectangle CropArea, int MaximumNumberOfThreads = 4)
        {
            // load images
            IEnumerable<MagickImage> pages = LoadImages(ImageFilePaths);
            return RecognizePages(pages, CropArea, MaximumNumberOfThreads);
        }


        public OcrResult ReadMultiThreaded(IEnumerable<System.Drawing.Image> Images, Rectangle CropArea, int MaximumNumberOfThreads = 4)
        {
            IEnumerable<MagickImage> pages = Images.Where((x) => x != null).Select((x) => new MagickImage((System.Drawing.Bitmap)x));
            return RecognizePages(pages, CropArea, MaximumNumberOfThreads);
        }
        public OcrResult ReadMultiThreaded(IEnumerable<System.Drawing.Bitmap> Bitmaps, Rectangle CropArea, int MaximumNumberOfThreads = 4)
        {
            IEnumerable<MagickImage> pages = Bitmaps.Where((x) => x != null).Select((x) => new MagickImage(x));
            return RecognizePages(pages, CropArea, MaximumNumberOfThreads);
        }



        //=======================Internal logic - Reads =====================

        internal OcrResult RecognizeMagickImage(MagickImage Image, Nullable<Rectangle> CropArea)
        {
            // A single image gets one thread and is reported as page 1.
            return this.RecognizePages(new MagickImage[] { Image }, CropArea, 1);
        }

        internal OcrResult RecognizeBitmap(Bitmap Image, Nullable<Rectangle> CropArea)
        {
            return this.RecognizePages(new MagickImage[] { new MagickImage(Image) }, CropArea, 1);
        }

        /// <summary>
        /// The hive name is matched case-insensitively against two values, one for LocalMachine and
        /// one for CurrentUser. Any other name throws. A missing key or missing value returns
        /// false.
        /// </summary>
        internal static bool RegistryValueExists(string HKEY, string keyURL, string value)
        {
            //getting propert key
            RegistryKey k;
            var Hkey2 = HKEY.ToUpper();
            if (Hkey2 == y.gm(2127597182))
            {
                k = Registry.LocalMachine.OpenSubKey(keyURL, false);
            }
            else if (Hkey2 == y.gm(2127597189))
            {
                k = Registry.CurrentUser.OpenSubKey(keyURL, false);
            }
            else
            {
                throw new System.InvalidOperationException(y.gm(2127597200));
            }
            // Checks subkey value  
            if (k != null && k.GetValue(value) != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        internal OcrResult RecognizePages(IEnumerable<MagickImage> Images, Nullable<Rectangle> CropArea, int MaximumNumberOfThreads)
        {
            
            // This flag is also set on every recognition call, and here it is outside any try.
            ImageMagick.MagickAnyCPU.HasSharedCacheDirectory = true;

            bs.ui();

            OcrResult Output = new OcrResult { PageList = new List<OcrResult.OcrPage>() };

            // A List of tuples where we can assign a number to each page to make sure they get added to the results in the correct order
            var PagesAndNumbers = new List<Tuple<int, MagickImage>>();
            int cnt = 0;
            // Enumerating Images here runs any pending Select, so converting Bitmaps to
            // MagickImage happens on this thread, one page at a time.
            foreach (var page in Images)
            {
                PagesAndNumbers.Add(new Tuple<int, MagickImage>(++cnt, page));
            }
            // ParallelOptions rejects 0, and -1 means no limit, so anything below 1 runs on a
            // single thread.
            if (MaximumNumberOfThreads < 1)
                MaximumNumberOfThreads = 1;
            // Each page is numbered before the parallel loop because pages finish in any order.
            // The numbers start at 1 and follow input order, and the sort at the end restores that
            // order. A null page keeps its number but adds no result, so PageNumber values can
            // have gaps.
            Parallel.ForEach(PagesAndNumbers, new ParallelOptions() { MaxDegreeOfParallelism = MaximumNumberOfThreads }, Page_Tuple =>
            {
                var page = Page_Tuple.Item2;
                var PageNumber = Page_Tuple.Item1;

                if (page == null)
                    return;
                DateTime StartTime = DateTime.Now;

                OcrResult.OcrPage Result = new OcrResult.OcrPage(this);
                //Clone input image to make threadsafe
                var Ocr_Image_Clone = page.Clone();
                // The clone gets a 20-pixel border on every side, filled with its own border
                // colour. The height test below sees this padded height: a 380-pixel-high page
                // becomes 420 and is read as a document. ReadDocument and ReadSnippet still
                // receive the unpadded original as a bitmap.
                Ocr_Image_Clone.BackgroundColor = Ocr_Image_Clone.BorderColor;
                Ocr_Image_Clone.Border(20);
            
                // ReadDocument and ReadSnippet replace this result. It only survives when
                // InputImageType holds a value outside the three enum members, because then no
                // case runs.
                Result.Orientation = OcrResult.OrentationResult.NotDetected;
                // Choose standard strategy
                switch (InputImageType)
                {
                    case InputTypes.AutoDetect:
                        if (Ocr_Image_Clone.Height >= 400)
                        {
                            // Image is a full document
                            Result = ReadDocument(page.ToBitmap(), Ocr_Image_Clone, CropArea);
                        }
                        else
                        {
                            // Image is probably a figure snippet
                            Result = ReadSnippet(page.ToBitmap(), Ocr_Image_Clone);
                        }
                        break;
                    case InputTypes.Document:
                        Result = ReadDocument(page.ToBitmap(), Ocr_Image_Clone, CropArea);
                        break;
                    case InputTypes.Snippet:
                        Result = ReadSnippet(page.ToBitmap(), Ocr_Image_Clone);
                        break;
                }

           
                
                Result.HasHighContrast = HighContrast();
                Result.Language = Language;

            // assign the epage number
            Result.PageNumber = PageNumber;
                Result.OcrTime = DateTime.Now.Subtract(StartTime);

                // Store result
                lock (Output)
                {
                    Output.PageList.Add(Result);
                }

                // Allow OCR Cache to be re-used freely by disposing the clone after five seconds
                Task.Delay(5000).ContinueWith((x) => Ocr_Image_Clone.Dispose());
            }
            );

            // Order images
            Output.PageList = Output.PageList.OrderBy((x) => x.PageNumber).ToList();
            return Output;
        }


        /// <summary>
        /// Reads all frames as pages in a multi-frame Tiff image with 4 parallel threads.
        /// </summary>
        public OcrResult ReadMultiFrameTiff(string TiffPath)
        {

            IEnumerable<MagickImage> pages = LoadTiffFrames(TiffPath);
            return RecognizePages(pages, null, 4);
        }

        /// <summary>
        /// Reads all frames as pages in a multi-frame Tiff image with 4 parallel threads.
        /// </summary>
        public OcrResult ReadMultiFrameTiff(System.Drawing.Bitmap Tiff)
        {
            IEnumerable<MagickImage> pages = SplitTiffFrames(Tiff);
            return RecognizePages(pages, null, 4);
        }

        /// <summary>
        /// Splits a Multi-Frame Tiff image into a List of MagickImage objects
        /// </summary>
        /// <param name="TiffPath">Path to Multiframe Tiff.</param>
        /// <returns>Each item is a frame of a Tiff image.</returns>
        internal static List<MagickImage> LoadTiffFrames(string TiffPath)
        {
            try
            {
                // The frames are copied into MagickImages before the bitmap is disposed at the end
                // of this block.
                using (var TiffImage = new System.Drawing.Bitmap(TiffPath))
                {
                    return SplitTiffFrames(TiffImage);
                }
            }
            catch
            {
                // Any failure, from opening the file or from splitting it, becomes a
                // FileLoadException naming the path, without the inner exception.
                throw new FileLoadException(y.gm(2127597261) + TiffPath + y.gm(2127597283));
            }

        }
        /// <summary>
        /// Splits a Multi-Frame Tiff image into a List of MagickImage objects
        /// </summary>
        /// <param name="TiffImage">A multi-frame TIFF image as a System.Drawing.Bitmap</param>
        /// <returns>Each item is a frame of a Tiff image.</returns>
        internal static List<MagickImage> SplitTiffFrames(System.Drawing.Bitmap TiffImage)
        {
            List<MagickImage> AtomicTiffFrames = new List<MagickImage>();

            int FrameCount = 1;

            try
            {
                // Check number of frames
                FrameCount = TiffImage.GetFrameCount(System.Drawing.Imaging.FrameDimension.Page);
            }
            catch
            {
                AtomicTiffFrames.Add(new MagickImage(TiffImage));
                return AtomicTiffFrames;
            }
            if (FrameCount == 1)
            {
                return new List<MagickImage>() { new MagickImage(TiffImage) };
            }

            // Extract Each frame
            for (int i = 0; (i <= (FrameCount - 1)); i++)
            {
                // Select frame
                TiffImage.SelectActiveFrame(System.Drawing.Imaging.FrameDimension.Page, i);

                try
                {
                    // Make a new tiff frame contining the current page to add to collection
                    MemoryStream stream = new MemoryStream();
                    // Saving after SelectActiveFrame writes only the selected frame, and the
                    // stream is rewound so the frame is read back from its start. A frame that
                    // fails is skipped without notice, so later frames move up and the list can be
                    // shorter than FrameCount.
                    TiffImage.Save(stream, ImageFormat.Tiff);
                    stream.Position = 0;
                    AtomicTiffFrames.Add(new MagickImage((System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream)));
                }
                catch (Exception)
                {
                }
            }
            return AtomicTiffFrames;
        }

        /// <summary>
        /// AutoDetect chooses between Document and Snippet from the height of the padded image.
        /// </summary>
        public enum InputTypes
        {
            AutoDetect = 0,
            Document = 1,
            Snippet = 2,
        }

        public enum OcrColorSpace
        {
            GrayScale = 0,
            Color = 1,
        }

        public enum OcrStrategy
        {
            Fast = 0,
            Advanced = 1,
        }
    }
}
