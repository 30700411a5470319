/*
 * Holds one showcase entry (file path, launch option, type, order and parent key), built either
 * from an image Information XML record or from a work-list Information record, and copied through
 * the copy constructor that Clone and CastedClone wrap. The XML type string is mapped
 * case-insensitively to the nested enum, and any unrecognised value becomes Unknown. Entries are
 * grouped by comparing their ParentInformation strings. The bitmap and its load result are filled
 * in after construction, so the XML constructors set the load result to null while the copy
 * constructor carries the source's value over.
 */
namespace Selnevel.QuickMenu.Showcase {
    using System;
    using System.Windows.Media.Imaging;

    public class FileInformation : ICloneable {
        public enum Type {
            Unknown = 0,
            Image = 1,
            SourceImage = 2,
            Work = 3,
        }

        /// <summary>
        /// サンプルの有無
        /// </summary>
        public bool IsSample {
            get;
            set;
        }

        /// <summary>
        /// 表示順
        /// </summary>
        public int ID {
            get;
            set;
        }

        /// <summary>
        /// 親情報
        /// </summary>
        public string ParentInformation {
            get;
            set;
        }

        /// <summary>
        /// 表示順
        /// </summary>
        public int Order {
            get;
            set;
        }

        /// <summary>
        /// ファイル種別
        /// </summary>
        public Type FileType {
            get;
            set;
        }

        /// <summary>
        /// ファイルパス
        /// </summary>
        public string FilePath {
            get;
            set;
        }

        /// <summary>
        /// 起動オプション
        /// </summary>
        public string StartOption {
            get;
            set;
        }

        /// <summary>
        /// 読み込んだ画像
        /// </summary>
        public BitmapImage ImageData {
            get;
            set;
        }

        /// <summary>
        /// Null means no load result has been recorded yet; the XML constructors reset it to null,
        /// and the copy constructor keeps the source's value.
        /// </summary>
        public bool? ImageDataLoadResult {
            get;
            set;
        }

        #region Constructors

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FileInformation() {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="information">『イメージ』情報XMLデータ</param>
        public FileInformation(Xml.Showcase.Information information) {
            // ID and Order both take DisplayOrder, so a fresh entry's ID equals its Order; for
            // example, DisplayOrder 5 gives ID 5 and Order 5. string.Copy throws
            // ArgumentNullException on null, so OriginalPath and LaunchMainAppInfo must be
            // non-null here.
            IsSample = information.IsSample;
            ID = information.DisplayOrder;
            Order = information.DisplayOrder;
            FilePath = string.Copy(information.OriginalPath);
            StartOption = string.Copy(information.LaunchMainAppInfo);
            FileType = ConvertType(information.Type);
            ImageDataLoadResult = null;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parent">親情報</param>
        /// <param name="information">『イメージ』情報XMLデータ</param>
        public FileInformation(string parent, Xml.Showcase.Information information) : this(information) {
            // Runs after the single-argument constructor has filled every other field, so only the
            // parent key is added here.
            ParentInformation = parent;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="information">『作品』情報XMLデータ</param>
        public FileInformation(Xml.Showcase.WorkList.Information information) {
            // Work entries take ID and Order 0, use the thumbnail as the path, and use the work's
            // own ID string as the parent key that IsSameParent compares.
            IsSample = information.IsSample;
            ID = 0;
            Order = 0;
            FilePath = string.Copy(information.ThumbnailPath);
            StartOption = string.Copy(information.LaunchMainAppInfo);
            FileType = ConvertType(information.Type);
            ImageDataLoadResult = null;
            ParentInformation = information.ID;
        }

        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="information">情報</param>
        public FileInformation(FileInformation information) {
            // Copies every property except ImageData, which stays null in the copy; FilePath and
            // StartOption must be non-null for string.Copy.
            IsSample = information.IsSample;
            ID = information.ID;
            Order = information.Order;
            FilePath = string.Copy(information.FilePath);
            StartOption = string.Copy(information.StartOption);
            FileType = information.FileType;
            ImageDataLoadResult = information.ImageDataLoadResult;
            ParentInformation = information.ParentInformation;
        }

        #endregion

        /// <summary>
        /// コピーを生成する
        /// </summary>
        /// <returns>コピーした情報</returns>
        public virtual object Clone() {
            // Because this method is virtual it can be overridden; CastedClone casts with as, so
            // an override that returns something other than a FileInformation makes CastedClone
            // return null.
            return new FileInformation(this);
        }

        /// <summary>
        /// コピーを生成する
        /// </summary>
        /// <returns>コピーした情報</returns>
        public FileInformation CastedClone() {
            return Clone() as FileInformation;
        }

        /// <summary>
        /// 同じ親であるかの判定
        /// </summary>
        /// <param name="information">比較対象となる情報</param>
        /// <returns>判定結果。trueで同じ親である</returns>
        public bool IsSameParent(FileInformation information) {
            // String equality compares values, and two null parents count as the same; the
            // information argument must not be null.
            return (ParentInformation == information.ParentInformation);
        }

        /// <summary>
        /// string.Compare with ignoreCase true maps "Image", "IMAGE" and "image" alike to Image; a
        /// null type compares unequal to every literal and falls through to Unknown.
        /// </summary>
        private static Type ConvertType(string type) {
            if(string.Compare(type, "image", true) == 0) {
                return Type.Image;
            }
            if(string.Compare(type, "srcimage", true) == 0) {
                return Type.SourceImage;
            }
            if(string.Compare(type, "work", true) == 0) {
                return Type.Work;
            }
            return Type.Unknown;
        }
    }
}
