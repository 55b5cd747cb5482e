/*
 * Saves uploaded images under a site virtual folder and returns the saved virtual path. It can
 * also write a resized or cropped copy through MakeThumbnail, or a watermarked copy through
 * addWaterMark. Each public save method builds its target from GetFolder, which normalizes and
 * creates the folder, plus a timestamp-and-random file name, and maps that to a physical path
 * through the current HttpContext. Failures come back as an empty string or false rather than as
 * exceptions. GetBothPicSavedUrls writes the original first and then reads that saved file back to
 * make the thumbnail. The watermark methods share GetPosition for placement and ToAlpha for the
 * 0–100 opacity scale.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Web;

namespace MisaZo.Common
{
    /// <summary>
    /// 图片上传、缩略图与水印
    /// 文件夹参数为站点虚拟路径(如 /UpLoad/Product/)，返回值为保存后的虚拟路径
    /// </summary>
    public static class Photo
    {
        #region 上传保存
        /// <summary>
        /// Turns backslashes into forward slashes and makes sure there is one trailing slash, so
        /// "UpLoad\Product" and "/UpLoad/Product/" both give a prefix ready for a file name; null
        /// or empty becomes "/". The folder is created through Util.CreateFolder, which maps
        /// against the current request, so this only works during a request.
        /// </summary>
        private static string GetFolder(string folderforstoring)
        {
            string folder = (folderforstoring ?? string.Empty).Trim().Replace("\\", "/");
            if (!folder.EndsWith("/")) folder += "/";
            Util.CreateFolder(folder);
            return folder;
        }

        private static string NewFileName(string extension)
        {
            // The name is the current time down to milliseconds (17 digits), then a number from
            // 1000 to 9998 (the upper bound of Next is exclusive), then the lowercased extension,
            // e.g. a ".JPG" upload ends in "4821.jpg". Seeding from a new Guid's hash keeps Random
            // instances created in the same tick from sharing a seed.
            return DateTime.Now.ToString("yyyyMMddHHmmssfff") + new Random(Guid.NewGuid().GetHashCode()).Next(1000, 9999) + extension.ToLower();
        }

        /// <summary>
        /// 保存原图，返回虚拟路径；失败返回空字符串
        /// </summary>
        public static string GetOriPicUrl(HttpPostedFile postedfile, string folderforstoring)
        {
            // Overload that drops the success flag; an empty return alone means the save failed.
            bool isSuccessfull;
            return GetOriPicUrl(postedfile, folderforstoring, out isSuccessfull);
        }

        public static string GetOriPicUrl(HttpPostedFile postedfile, string folderforstoring, out bool isSuccessfull)
        {
            // Set false first so every early return and the catch leave it false; it turns true
            // only after SaveAs has finished.
            isSuccessfull = false;
            // A missing upload or a zero-length file counts as failure without touching the disk.
            if (postedfile == null || postedfile.ContentLength <= 0) return string.Empty;
            try
            {
                // The saved file keeps the extension of the uploaded file's name.
                string url = GetFolder(folderforstoring) + NewFileName(Path.GetExtension(postedfile.FileName));
                postedfile.SaveAs(HttpContext.Current.Server.MapPath(url));
                isSuccessfull = true;
                return url;
            }
            catch
            {
                // Any exception from folder creation, path mapping or saving is swallowed and
                // reported as an empty path.
                return string.Empty;
            }
        }

        /// <summary>
        /// 生成缩略图并保存，返回虚拟路径
        /// mode：HW 指定高宽缩放(可能变形)，W 指定宽高按比例，H 指定高宽按比例，Cut 指定高宽裁减(不变形)
        /// </summary>
        public static string GetSnapShotUrl(HttpPostedFile postedfile, string folderforstoring, int width, int height, string mode)
        {
            bool isSuccessful;
            return GetSnapShotUrl(postedfile, folderforstoring, width, height, mode, out isSuccessful);
        }

        public static string GetSnapShotUrl(HttpPostedFile postedfile, string folderforstoring, int width, int height, string mode, out bool IsSuccessful)
        {
            // Same contract as GetOriPicUrl: false until the thumbnail file has been written.
            IsSuccessful = false;
            if (postedfile == null || postedfile.ContentLength <= 0) return string.Empty;
            try
            {
                // The thumbnail keeps the upload's extension, and GetFormat later uses that
                // extension to choose the encoder.
                string url = GetFolder(folderforstoring) + NewFileName(Path.GetExtension(postedfile.FileName));
                // The upload is decoded straight from its stream, so the original is never written
                // to disk; only the resized image is saved.
                using (Image original = Image.FromStream(postedfile.InputStream))
                {
                    MakeThumbnail(original, HttpContext.Current.Server.MapPath(url), width, height, mode);
                }
                IsSuccessful = true;
                return url;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 同时保存原图(大图)和缩略图(小图)
        /// </summary>
        public static bool GetBothPicSavedUrls(HttpPostedFile postedfile, string smallfolderforstoring, int width, int height, string mode, string bigfolderforstoring, out string out_smallpicurl, out string out_bigpicurl)
        {
            bool bigOk, smallOk;
            // The original has to be saved first, because the thumbnail is made from that saved
            // file and not from the upload stream.
            out_bigpicurl = GetOriPicUrl(postedfile, bigfolderforstoring, out bigOk);
            out_smallpicurl = string.Empty;
            // On failure GetOriPicUrl has already returned an empty path, so both out paths are
            // empty here.
            if (!bigOk) return false;
            try
            {
                string url = GetFolder(smallfolderforstoring) + NewFileName(Path.GetExtension(out_bigpicurl));
                // Image.FromFile keeps the file open until the image is disposed; the using block
                // releases the big picture once the thumbnail is written.
                using (Image original = Image.FromFile(HttpContext.Current.Server.MapPath(out_bigpicurl)))
                {
                    MakeThumbnail(original, HttpContext.Current.Server.MapPath(url), width, height, mode);
                }
                out_smallpicurl = url;
                smallOk = true;
            }
            catch
            {
                // If only the thumbnail fails, the original stays on disk and out_bigpicurl keeps
                // its path while the method returns false, so the return value reports the
                // thumbnail alone.
                smallOk = false;
            }
            return smallOk;
        }

        /// <summary>
        /// towidth/toheight is the output size; x, y, ow, oh describe the source rectangle that
        /// gets scaled into it, which is the whole image unless CUT narrows it.
        /// </summary>
        private static void MakeThumbnail(Image originalImage, string thumbnailPath, int width, int height, string mode)
        {
            int towidth = width;
            int toheight = height;
            int x = 0;
            int y = 0;
            int ow = originalImage.Width;
            int oh = originalImage.Height;

            // Null mode is treated as HW, and any unrecognised mode also matches no case, so both
            // stretch to exactly width×height.
            switch ((mode ?? "HW").ToUpper())
            {
                case "HW":
                    break;
                case "W":
                    // Height follows the source aspect ratio with integer truncation: an 800×600
                    // source with width 200 gives 600*200/800 = 150.
                    toheight = originalImage.Height * width / originalImage.Width;
                    break;
                case "H":
                    // Width follows the aspect ratio: an 800×600 source with height 150 gives
                    // 800*150/600 = 200.
                    towidth = originalImage.Width * height / originalImage.Height;
                    break;
                case "CUT":
                    // Compares aspect ratios. A source wider than the target is cut at left and
                    // right, and a taller one at top and bottom, always centred, so the result
                    // fills the box without distortion.
                    if ((double)originalImage.Width / originalImage.Height > (double)towidth / toheight)
                    {
                        oh = originalImage.Height;
                        // Example: 800×400 source, 200×200 target: 2.0 > 1.0, so oh = 400, ow =
                        // 400*200/200 = 400 and x = (800-400)/2 = 200, a centred 400×400 square.
                        ow = originalImage.Height * towidth / toheight;
                        y = 0;
                        x = (originalImage.Width - ow) / 2;
                    }
                    else
                    {
                        ow = originalImage.Width;
                        // Example: 400×800 source, 200×200 target: ow = 400, oh = 400*200/200 =
                        // 400, y = (800-400)/2 = 200.
                        oh = originalImage.Width * height / towidth;
                        x = 0;
                        y = (originalImage.Height - oh) / 2;
                    }
                    break;
            }
            // Truncation can give zero, e.g. a 1000×3 source in W mode at width 100 gives
            // 3*100/1000 = 0, and a Bitmap cannot have a zero side, so both sides are raised to at
            // least 1.
            if (towidth < 1) towidth = 1;
            if (toheight < 1) toheight = 1;

            using (Bitmap bitmap = new Bitmap(towidth, toheight))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.InterpolationMode = InterpolationMode.High;
                g.SmoothingMode = SmoothingMode.HighQuality;
                // Transparent parts of the source come out white, which also suits JPEG output
                // since it has no transparency.
                g.Clear(Color.White);
                g.DrawImage(originalImage, new Rectangle(0, 0, towidth, toheight), new Rectangle(x, y, ow, oh), GraphicsUnit.Pixel);
                bitmap.Save(thumbnailPath, GetFormat(thumbnailPath));
            }
        }

        /// <summary>
        /// Extensions are compared in lower case; .jpg, .jpeg, unknown extensions and no extension
        /// all fall back to JPEG.
        /// </summary>
        private static ImageFormat GetFormat(string path)
        {
            switch (Path.GetExtension(path).ToLower())
            {
                case ".gif": return ImageFormat.Gif;
                case ".png": return ImageFormat.Png;
                case ".bmp": return ImageFormat.Bmp;
                default: return ImageFormat.Jpeg;
            }
        }
        #endregion

        #region 水印
        /// <summary>
        /// 给大图加水印后另存到bigfolderforstoring，out_bigpicurl为新图的虚拟路径
        /// makeWaterMark为false时不加水印，直接返回原图路径
        /// </summary>
        public static bool GetWaterMarkedPicPath(string bigPicPhysicalPath, string bigfolderforstoring, out string out_bigpicurl,
            bool makeWaterMark, bool toDelOldPicFlag, string waterMarkType, string waterMarkText, string waterMarkImgPath, string waterMarkPosition, string familyName, int fontSize, bool isBold, string txtColorName, string bgColorName, int alpha)
        {
            // Stays empty on every failure path, so callers can test either it or the return
            // value.
            out_bigpicurl = string.Empty;
            try
            {
                // The new file goes into the target folder under a fresh name that keeps the
                // source file's extension.
                string url = GetFolder(bigfolderforstoring) + NewFileName(Path.GetExtension(bigPicPhysicalPath));
                if (!makeWaterMark)
                {
                    // Without a watermark this is a plain copy, and the source is deleted only
                    // when toDelOldPicFlag asks for it.
                    File.Copy(bigPicPhysicalPath, HttpContext.Current.Server.MapPath(url));
                    if (toDelOldPicFlag) File.Delete(bigPicPhysicalPath);
                }
                else
                {
                    // The target is mapped from a virtual path, while bigPicPhysicalPath is
                    // already physical. Note that addWaterMark takes the position before the image
                    // path, unlike this method's own parameter order.
                    addWaterMark(bigPicPhysicalPath, HttpContext.Current.Server.MapPath(url), waterMarkType, waterMarkText, waterMarkPosition, waterMarkImgPath, toDelOldPicFlag, familyName, fontSize, isBold, txtColorName, bgColorName, alpha);
                }
                out_bigpicurl = url;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 给图片加水印；markType为"image"时加图片水印(Watermarkimgpath为虚拟路径)，否则加文字水印
        /// </summary>
        public static void addWaterMark(string oldpath, string newpath, string markType,
            string WatermarkText, string WatermarkPosition,
            string Watermarkimgpath, bool toDelOldPicFlag, string familyName, int fontSize, bool isBold, string txtColorName, string bgColorName, int alpha)
        {
            // The source is redrawn onto a new bitmap of the same size, and the mark is painted on
            // that copy.
            using (Image image = Image.FromFile(oldpath))
            using (Bitmap bitmap = new Bitmap(image.Width, image.Height))
            {
                using (Graphics picture = Graphics.FromImage(bitmap))
                {
                    picture.Clear(Color.White);
                    picture.SmoothingMode = SmoothingMode.HighQuality;
                    picture.InterpolationMode = InterpolationMode.High;
                    picture.DrawImage(image, 0, 0, image.Width, image.Height);

                    // Only "image" in any letter case selects an image mark; any other value, null
                    // included, produces a text mark.
                    if (string.Equals(markType, "image", StringComparison.OrdinalIgnoreCase))
                    {
                        addWatermarkImage(picture, Watermarkimgpath, WatermarkPosition, image.Width, image.Height, alpha);
                    }
                    else
                    {
                        addWatermarkText(picture, WatermarkText, WatermarkPosition, image.Width, image.Height, familyName, fontSize, isBold, txtColorName, bgColorName, alpha);
                    }
                }
                // Saved in the format implied by the new path's extension.
                bitmap.Save(newpath, GetFormat(newpath));
            }
            // The delete runs after both using blocks, once the image opened by FromFile is
            // disposed and the file is free. It is skipped when the old and new paths are the
            // same, which would remove the image just saved.
            if (toDelOldPicFlag && !string.Equals(oldpath, newpath, StringComparison.OrdinalIgnoreCase))
            {
                File.Delete(oldpath);
            }
        }

        // 按位置字符串计算水印左上角坐标(支持 top/bottom/left/right/center 或 上/下/左/右/中)，缺省为右下角
        private static PointF GetPosition(string position, int width, int height, float markWidth, float markHeight)
        {
            // With width 800, height 600 and a 100×30 mark, the default is x = 690, y = 560, a
            // 10-pixel margin from the bottom-right corner.
            string p = (position ?? string.Empty).ToLower();
            float x = width - markWidth - 10;
            float y = height - markHeight - 10;
            bool top = p.Contains("top") || p.Contains("上");
            bool bottom = p.Contains("bottom") || p.Contains("下");
            bool left = p.Contains("left") || p.Contains("左");
            bool right = p.Contains("right") || p.Contains("右");
            bool center = p.Contains("center") || p.Contains("middle") || p.Contains("中");
            // Left wins over right when both are given. A lone vertical or centre word centres
            // horizontally, so "bottom" alone means bottom centre.
            if (left) x = 10;
            else if (!right && (center || top || bottom)) x = (width - markWidth) / 2;
            // Top wins over bottom. A lone horizontal or centre word centres vertically, so "left"
            // alone means middle left and "center" centres on both axes.
            if (top) y = 10;
            else if (!bottom && (center || left || right)) y = (height - markHeight) / 2;
            return new PointF(x, y);
        }

        private static int ToAlpha(int alpha)
        {
            // Clamped to 0–100 and scaled to 0–255 with integer division: 50 gives 127 and 100
            // gives 255.
            if (alpha < 0) alpha = 0;
            if (alpha > 100) alpha = 100;
            return alpha * 255 / 100;
        }

        private static Color GetColor(string colorName, Color defaultColor)
        {
            try
            {
                // Accepts what ColorTranslator.FromHtml accepts, such as "#FF0000" or "Red"; empty
                // or unparsable text falls back to the given default.
                return string.IsNullOrEmpty(colorName) ? defaultColor : ColorTranslator.FromHtml(colorName.Trim());
            }
            catch
            {
                return defaultColor;
            }
        }

        /// <summary>
        /// 图片水印；alpha为透明度(0-100)
        /// </summary>
        public static void addWatermarkImage(Graphics picture, string WaterMarkPicPath, string _watermarkPosition, int _width, int _height, int alpha)
        {
            // Without a path nothing is drawn and nothing is reported.
            if (string.IsNullOrEmpty(WaterMarkPicPath)) return;
            string path = WaterMarkPicPath;
            // The path is tried first as a physical file and, if not found during a request,
            // mapped as a virtual path.
            if (!File.Exists(path) && HttpContext.Current != null)
            {
                path = HttpContext.Current.Server.MapPath(path);
            }
            if (!File.Exists(path)) return;
            using (Image watermark = new Bitmap(path))
            {
                ColorMatrix colorMatrix = new ColorMatrix();
                // Identity matrix except the alpha multiplier: alpha 50 gives 127/255, about 0.5
                // opacity.
                colorMatrix.Matrix33 = ToAlpha(alpha) / 255f;
                ImageAttributes imageAttributes = new ImageAttributes();
                imageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

                int markWidth = watermark.Width;
                int markHeight = watermark.Height;
                // A mark that fits is drawn at its own size. A larger one is shrunk to a quarter
                // of the best fit: image 400×300 with mark 800×200 gives min(0.5, 1.5)/4 = 0.125,
                // so 100×25.
                if (markWidth > _width || markHeight > _height)
                {
                    double scale = Math.Min((double)_width / markWidth, (double)_height / markHeight) / 4;
                    markWidth = (int)(markWidth * scale);
                    markHeight = (int)(markHeight * scale);
                }
                PointF point = GetPosition(_watermarkPosition, _width, _height, markWidth, markHeight);
                // The whole watermark bitmap is scaled into the computed rectangle through the
                // alpha attributes.
                picture.DrawImage(watermark, new Rectangle((int)point.X, (int)point.Y, markWidth, markHeight), 0, 0, watermark.Width, watermark.Height, GraphicsUnit.Pixel, imageAttributes);
            }
        }

        /// <summary>
        /// 文字水印(带阴影)；alpha为透明度(0-100)
        /// </summary>
        public static void addWatermarkText(Graphics picture, string _watermarkText, string _watermarkPosition, int _width, int _height, string familyName, int fontSize, bool isBold, string txtColorName, string bgColorName, int alpha)
        {
            if (string.IsNullOrEmpty(_watermarkText)) return;
            // A zero or negative size falls back to 14, and the font is measured in pixels, so
            // fontSize is a pixel height whatever the DPI.
            if (fontSize <= 0) fontSize = 14;
            using (Font font = new Font(string.IsNullOrEmpty(familyName) ? "Arial" : familyName, fontSize, isBold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Pixel))
            {
                // The measured text size is what GetPosition uses to keep the text inside the
                // margins.
                SizeF size = picture.MeasureString(_watermarkText, font);
                PointF point = GetPosition(_watermarkPosition, _width, _height, size.Width, size.Height);
                int a = ToAlpha(alpha);
                using (SolidBrush shadow = new SolidBrush(Color.FromArgb(a, GetColor(bgColorName, Color.Black))))
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(a, GetColor(txtColorName, Color.White))))
                {
                    // The shadow goes down first, one pixel right and down in the background
                    // colour, then the text on top at the same alpha.
                    picture.DrawString(_watermarkText, font, shadow, point.X + 1, point.Y + 1);
                    picture.DrawString(_watermarkText, font, brush, point.X, point.Y);
                }
            }
        }
        #endregion
    }
}
