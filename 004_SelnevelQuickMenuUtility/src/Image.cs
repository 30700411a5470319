/*
 * Reads image facts for display: it walks a JPEG file's marker segments to get pixel width and
 * height without decoding the image, and turns a decoded bitmap frame upright from its EXIF
 * orientation. TransformImage calls GetOrientation, then CreateMetadataTransformedImageSource,
 * which picks an entry of MatrixTable by that value.
 */
using System.Windows;
using System.IO;
using System.Windows.Media.Imaging;
using System.Windows.Media;

namespace Selnevel.QuickMenu.Utility
{
    /// <summary>
    /// Imageクラス
    /// </summary>
    public static class Image
    {
        /// <summary>
        /// JPEGのサイズ読み取りメソッド
        /// </summary>
        /// <param name="path">読み取り対象ファイルパス</param>
        /// <returns>ファイルのサイズ</returns>
        public static Size GetJpegSize(string path)
        {
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                byte[] buf = new byte[8];
                // Each pass reads a two-byte marker; the scan stops when the stream ends or the
                // first byte is not 0xFF, and the method then throws below.
                while (fs.Read(buf, 0, 2) == 2 && buf[0] == 0xFF)
                {
                    if (buf[1] == 0xC0 && fs.Read(buf, 0, 7) == 7)
                    {
                        // After the SOF0 marker the seven bytes are length (0-1), precision (2),
                        // height (3-4) and width (5-6), big-endian; for example 0x01,0xE0 at 3-4
                        // gives a height of 480.
                        return new Size((double)(buf[5] * 256L + buf[6]), (double)(buf[3] * 256L + buf[4]));
                    }
                    // The start-of-image marker 0xD8 has no length field, so the loop goes
                    // straight to the next marker.
                    if (buf[1] != 0xD8)
                    {
                        if (fs.Read(buf, 0, 2) != 2)
                        {
                            break;
                        }
                        // The segment length counts its own two bytes, so a length of 0x0010 = 16
                        // skips the 14 remaining bytes to land on the next marker.
                        fs.Position += buf[0] * 256L + buf[1] - 2;
                    }
                }
            }
            throw new FileFormatException("指定されたJPEGファイルからサイズを取得できない");
        }

        /// <summary>
        /// 指定したビットマップの情報から回転を行ってりサイズ後のビットマップフレームに上書きした物を返す
        /// </summary>
        /// <param name="bitmap">ビットマップ</param>
        /// <returns>補正されたビットマップ</returns>
        public static BitmapSource TransformImage(BitmapFrame bitmap)
        {
            BitmapMetadata metadata = bitmap.Metadata as BitmapMetadata;
            if (metadata != null)
            {
                // 回転情報を取得
                int orientation = GetOrientation(metadata);

                // bitmapフレームの上書き
                return CreateMetadataTransformedImageSource(bitmap, orientation);
            }
            else
            {
                return bitmap;
            }
        }

        /// <summary>
        /// 回転情報を取得するメソッド
        /// </summary>
        /// <param name="metadata">メタデータ</param>
        /// <returns>tag情報</returns>
        private static int GetOrientation(BitmapMetadata metadata)
        {
            // Reads EXIF tag 274 from the APP1 block; a missing tag gives 0, which later leaves
            // the image unchanged.
            object value = metadata.GetQuery("/app1/{ushort=0}/{ushort=274}");
            if (value == null) return 0;

            // The boxed type of the value depends on the metadata, so each integer type is unboxed
            // as itself before converting; any other type yields 0.
            if (value is byte) return (int)(byte)value;
            if (value is short) return (int)(short)value;
            if (value is ushort) return (int)(ushort)value;
            if (value is int) return (int)(int)value;
            if (value is uint) return (int)(uint)value;
            if (value is long) return (int)(long)value;
            if (value is ulong) return (int)(ulong)value;
            return 0;
        }

        /// <summary>
        /// 画像回転テーブル
        /// </summary>
        private static Matrix[] MatrixTable =
        {
            //非回転
            new Matrix(1, 0, 0, 1, 0, 0),
            //左右反転（水平）
            new Matrix(-1, 0, 0, 1, 0, 0),
            //180度回転
            new Matrix(-1, 0, 0, -1, 0, 0),
            //上下反転（垂直）
            new Matrix(1, 0, 0, -1, 0, 0),
            //左反転＋９０°右回転
            new Matrix(0, 1, 1, 0, 0, 0),
            //９０°右回転
            new Matrix(0, 1, -1, 0, 0, 0),
            //左反転＋９０°左回転
            new Matrix(0, -1, -1, 0, 0, 0),
            //９０°左回転
            new Matrix(0, -1, 1, 0, 0, 0),
        };

        /// <summary>
        /// 回転を行ったビットマップ情報で上書したを行ったビットマップフレームを返す
        /// </summary>
        /// <param name="source">ビットマップフレーム</param>
        /// <param name="orientation">回転情報</param>
        private static BitmapSource CreateMetadataTransformedImageSource(BitmapSource source, int orientation)
        {
            // 回転情報が1～8から外れていたら終了
            if (orientation < 1 || orientation > 8) return source;

            // ビットマップに対して、回転情報をもとに作った行列変換を格納
            return new TransformedBitmap(source, new MatrixTransform(MatrixTable[orientation - 1]));
        }
    }
}
