/*
 * Loads, resizes, rotates, saves and Base64-encodes images. FilePathToBitmap decodes a file twice:
 * first for its size, so CalculateInSampleSize can pick a power-of-two downsampling toward
 * 512x512, then for the pixels, rotating the result by its EXIF orientation. The crop helpers send
 * a file through CropImageService and pass the cropped path to that decoder. The Base64 helpers
 * re-save a bitmap as PNG via FileHelper and read the bytes back.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Database;
using Android.Graphics;
using System;
using System.Threading.Tasks;
using System.IO;
using Java.Lang;
using Plugin.Geolocator;
using Plugin.Permissions.Abstractions;
using Xamarians.CropImage;
using Android.Media;
using Android.Hardware.Display;
using Java.Interop;

namespace Trigger.Droid
{
	public static class ImageUtility
	{
		/// <summary>
		/// Example: a 4000x3000 source with 512x512 requested gives halves of 2000 and 1500. The
		/// loop doubles 1 to 2 (1000 and 750 are both above 512), then to 4 (500 and 375 are not),
		/// and returns 4. Images within the requested size get 1.
		/// </summary>
		public static int	CalculateInSampleSize(BitmapFactory.Options options, int reqWidth, int reqHeight)
		{
			// Raw height and width of image
			float height = options.OutHeight;
			float width = options.OutWidth;
			double inSampleSize = 1D;

			if (height > reqHeight || width > reqWidth)
			{
				int halfHeight = (int)(height / 2);
				int halfWidth = (int)(width / 2);

				// Calculate the largest inSampleSize value that is a power of 2 and keeps both
				// height and width larger than the requested height and width.
				while ((halfHeight / inSampleSize) > reqHeight
					&& (halfWidth / inSampleSize) > reqWidth)
				{
					inSampleSize *= 2;
				}
			}

			return (int)inSampleSize;
		}

		public static string SaveBitmapToFile(Bitmap thumb, string name)
		{
			var fileName = new FileHelper().GetLocalFilePath(name);

			Stream fos = new FileStream(fileName, FileMode.Create);
			// FileMode.Create replaces any file already at this path.
			thumb.Compress(Bitmap.CompressFormat.Jpeg, 90, fos);
			fos.Close();

			return fileName;
		}

		public static string SaveBitmapToPngFile(Bitmap thumb, string name)
		{
			var fileName = new FileHelper().GetLocalFilePath(name);

			Stream fos = new FileStream(fileName, FileMode.Create);

			thumb.Compress(Bitmap.CompressFormat.Png, 100, fos);
			fos.Close();

			return fileName;
		}

		public static async Task<string> ImageCropFunctionAsync(string filepath)
		{
			var result = await CropImageService.Instance.CropImage(filepath);
			// A null result or an empty FilePath yields string.Empty, so callers must treat empty
			// as no image.
			if (result != null && !string.IsNullOrEmpty(result.FilePath))
				return GetByteStringFromFilePath(result.FilePath);

			return string.Empty;
		}

		public static async Task<Bitmap> ImageCropToBitmapAsync(string filepath)
		{
			var result = await CropImageService.Instance.CropImage(filepath);
			if (result != null && !string.IsNullOrEmpty(result.FilePath))
				return FilePathToBitmap(result.FilePath);

			return null;
		}

		public static string GetByteStringFromFilePath(string filePath)
		{
			try
			{
				var bitmap = FilePathToBitmap(filePath);
				// The name uses only the current millisecond (0-999), so calls can repeat an
				// earlier name and overwrite that file; the PNG is read back and encoded at once.
				var path = SaveBitmapToPngFile(bitmap, "image" + DateTime.Now.Millisecond.ToString() + ".png");

				byte[] imageBytes = System.IO.File.ReadAllBytes(path);
				string base64String = Convert.ToBase64String(imageBytes);

				return base64String;
			}
			catch (System.Exception e)
			{
				System.Console.WriteLine(e.ToString());
			}

			return string.Empty;
		}

		public static string GetByteStringFromBitmap(Bitmap bitmap)
		{
			try
			{
				var path = SaveBitmapToPngFile(bitmap, "image" + DateTime.Now.Millisecond.ToString() + ".png");

				byte[] imageBytes = System.IO.File.ReadAllBytes(path);
				string base64String = Convert.ToBase64String(imageBytes);

				return base64String;
			}
			catch (System.Exception e)
			{
				System.Console.WriteLine(e.ToString());
			}

			return string.Empty;
		}

		public static Bitmap FilePathToBitmap(string filePath)
		{
			BitmapFactory.Options options = new BitmapFactory.Options()
			{
				InJustDecodeBounds = true
			};

			BitmapFactory.DecodeFile(filePath, options);

			// The bounds-only decode above fills OutWidth and OutHeight without loading pixels;
			// the sample size is then chosen against a fixed 512x512 target.
			options.InSampleSize = CalculateInSampleSize(options, 512, 512);
			options.InJustDecodeBounds = false;

			Bitmap bitmap = BitmapFactory.DecodeFile(filePath, options);

			Matrix matrix = new Matrix();

			ExifInterface exifInterface = new ExifInterface(filePath);

			var orientation = exifInterface.GetAttribute(ExifInterface.TagOrientation);

			// EXIF values 6, 3 and 8 mean the pixels must turn 90, 180 and 270 degrees clockwise
			// to display upright. Other values and a missing tag leave the bitmap as decoded.
			switch (orientation)
			{
				case "6":
					matrix.PreRotate(90);
					bitmap = Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, false);
					matrix.Dispose();
					break;
				case "3":
					matrix.PreRotate(180);
					bitmap = Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, false);
					matrix.Dispose();
					break;
				case "8":
					matrix.PreRotate(270);
					bitmap = Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, false);
					matrix.Dispose();
					break;
				case "1":
					break;
				default:
					break;
			}

			return bitmap;
		}

		public static string GetPathToImage(Activity activity, Android.Net.Uri uri)
		{
			string filePath = null;
			string[] mediaColumns = { Android.Provider.MediaStore.Images.ImageColumns.Data };
			using (ICursor cursor = activity.ManagedQuery(uri, mediaColumns, null, null, null))
			{
				if (cursor != null)
				{
					// Reads the first row's MediaStore DATA column; a null cursor leaves the
					// method returning null.
					int columnIndex = cursor.GetColumnIndexOrThrow(mediaColumns[0]);
					cursor.MoveToFirst();
					filePath = cursor.GetString(columnIndex);
				}
			}
			return filePath;
		}
	}
}
