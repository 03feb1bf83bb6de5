/*
 * Finds every barcode ZXing can decode in a page image and stores each one on the OCR page with a
 * padded rectangle, its format, its text and a 1-based number. The Magick image becomes a Bitmap,
 * which is disposed right after decoding. The results either replace page.Barcodes or are merged
 * in, skipping any whose rectangle overlaps one already there.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ImageMagick;
using IronOcr;
using ZXing;
using ZXing.Common;
using ZXing.Multi;

internal static class BarcodeReader
{
	internal static void ReadBarcodes(AdvancedOcr ocr, OcrResult.OcrPage page, MagickImage image, bool appendToExisting)
	{
		// With reading turned off, the page still gets an empty list rather than null.
		if (!ocr.ReadBarCodes)
		{
			page.Barcodes = new List<OcrResult.OcrBarcode>();
			return;
		}
		List<OcrResult.OcrBarcode> list = new List<OcrResult.OcrBarcode>();
		MultiFormatReader reader = new MultiFormatReader();
		Dictionary<DecodeHintType, object> hints = new Dictionary<DecodeHintType, object>
		{
			{
				DecodeHintType.TRY_HARDER,
				true
			}
		};
		GenericMultipleBarcodeReader genericMultipleBarcodeReader = new GenericMultipleBarcodeReader(reader);
		Bitmap bitmap = image.ToBitmap();
		Result[] results;
		try
		{
			BinaryBitmap binaryBitmap = new BinaryBitmap(new HybridBinarizer(new BitmapLuminanceSource(bitmap)));
			results = genericMultipleBarcodeReader.decodeMultiple(binaryBitmap, hints);
		}
		finally
		{
			if (bitmap != null)
			{
				bitmap.Dispose();
			}
		}
		// When there are no results, page.Barcodes is left as it was.
		if (results != null)
		{
			int barcodeNumber = 0;
			OcrResult.OcrBarcode ocrBarcode;
			foreach (Result result in results)
			{
				barcodeNumber++;
				ResultPoint[] resultPoints = result.ResultPoints;
				double minX = (from p in resultPoints
				select p.X).Min();
				double minY = (from p in resultPoints
				select p.Y).Min();
				double maxX = (from p in resultPoints
				select p.X).Max();
				double maxY = (from p in resultPoints
				select p.Y).Max();
				double width = maxX - minX;
				double height = maxY - minY;
				// A width of 100 gives padding 34. If the height is under 2, the height becomes
				// 100 / 3.9 = 25.6; otherwise the padding grows to 34 * 1.2 + 22 = 62.8. The box
				// then widens by the padding and shifts left and up by half of it.
				double padding = width * 0.14 + 20.0;
				if (height < 2.0)
				{
					height = width / 3.9;
				}
				else
				{
					padding *= 1.2;
					padding += 22.0;
				}
				width += padding;
				height += padding;
				minX -= padding / 2.0;
				minY -= padding / 2.0;
				ocrBarcode = new OcrResult.OcrBarcode
				{
					OwnerPage = page
				};
				// The int casts truncate toward zero.
				ocrBarcode.Location = new Rectangle((int)minX, (int)minY, (int)width, (int)height);
				// This cast depends on both enums sharing the same numeric values.
				ocrBarcode.Format = (OcrResult.OcrBarcode.BarcodeFormat)result.BarcodeFormat;
				ocrBarcode.Value = result.Text;
				ocrBarcode.BarcodeNumber = barcodeNumber;
				list.Add(ocrBarcode);
			}
			if (page.Barcodes == null)
			{
				page.Barcodes = new List<OcrResult.OcrBarcode>();
			}
			if (!appendToExisting)
			{
				page.Barcodes = list;
				return;
			}
			try
			{
				foreach (OcrResult.OcrBarcode barcode in list)
				{
					// Any error in the merge is swallowed, and barcodes already added stay in
					// place.
					if (!page.Barcodes.Any((OcrResult.OcrBarcode x) => x.Location.IntersectsWith(barcode.Location)))
					{
						page.Barcodes.Add(barcode);
					}
				}
			}
			catch
			{
			}
		}
	}
}
