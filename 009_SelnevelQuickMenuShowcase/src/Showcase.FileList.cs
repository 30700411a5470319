namespace Selnevel.QuickMenu.Showcase
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// 作品の画像情報とその作品に対する処理情報を管理するクラス
    /// </summary>
    public class WorkListFileInformation : ICloneable
    {
        /// <summary>
        /// Gets or sets the work list id.
        /// </summary>
        /// <value>ID of work list .</value>
        public string ID { get; set; }

        /// <summary>
        /// Gets or sets the original path.
        /// </summary>
        /// <value>The Original path.</value>
        public string OriginalPath { get; set; }

        /// <summary>
        /// Gets or sets the file information.
        /// </summary>
        /// <value>A FileInformation of work.</value>
        public FileInformation WorkFileInformation { get; set; }

        /// <summary>
        /// Gets or sets the file information list.
        /// </summary>
        /// <value>A FileInformation of original material.</value>
        public List<FileInformation> SourceFileInformations { get; set; }

        /// <summary>
        /// Gets or sets the informations of my image garden.
        /// </summary>
        /// <value>The informations of my image garden.</value>
        public Selnevel.QuickMenu.Xml.Showcase.Header FormInformation { get; set; }

        /// <summary>
        /// Gets or sets the scenario priority.
        /// </summary>
        /// <value>
        /// The scenario priority.
        /// </value>
        public int ScenarioPriority { get; set; }

        /// <summary>
        /// Gets or sets the name of the event.
        /// </summary>
        /// <value>
        /// The name of the event.
        /// </value>
        public string EventName { get; set; }

        /// <summary>
        /// 制作月を取得または設定します。
        /// </summary>
        /// <value>
        /// 制作月。
        /// </value>
        public DateTime WorkMonth { get; set; }

        /// <summary>
        /// 人物名リストを取得します。
        /// </summary>
        /// <value>
        /// 人物名リスト。
        /// </value>
        public List<string> PersonNames { get; set; }

        /// <summary>
        /// 作品と、作品を指し示すリンクファイルが存在したら、trueが返ります。
        /// 存在しない場合は、falseが返ります。
        /// </summary>
        public bool IsValid
        {
            get
            {
                // IsDeleted is checked first so deleted works skip the file checks.
                return !IsDeleted && CheckAllWorkImages();
            }
        }

        /// <summary>
        /// 作品が削除されているかどうかを返す。
        /// </summary>
        public bool IsDeleted
        {
            get;
            set;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkListFileInformation"/> class.
        /// </summary>
        public WorkListFileInformation()
        {
            this.SourceFileInformations = new List<FileInformation>();
            this.PersonNames = new List<string>();
        }

        /// <summary>
        /// Initializes a new instance of WorkListFileInformation class by
        /// specifing id and informaiton of work list.
        /// </summary>
        /// <param name="id">id of work list.</param>
        /// <param name="informations">informations of work list.</param>
        public WorkListFileInformation(string id, Selnevel.QuickMenu.Xml.Showcase.WorkList.Informations informations)
            : this()
        {
            this.ID = id;

            // Throws if the original path is null, so such a work fails construction and is
            // skipped by the caller.
            this.OriginalPath = string.Copy(informations.Information.OriginalPath);

            this.WorkFileInformation = new FileInformation(informations.Information);

            foreach (var sourceInformation in informations.Information.SourceInformations)
            {
                 // Sources take the work id as well, tying each one to its work.
                 this.SourceFileInformations.Add(new FileInformation(id, sourceInformation));
            }

            this.FormInformation = new Selnevel.QuickMenu.Xml.Showcase.Header(informations.Header);

            this.ScenarioPriority = informations.Information.ScenarioPriority;

            foreach (var personName in informations.Information.PersonNames)
            {
                this.PersonNames.Add(string.Copy(personName));
            }

            // A null or empty event name leaves EventName null rather than empty.
            if (string.IsNullOrEmpty(informations.Information.EventName) == false)
            {
                this.EventName = string.Copy(informations.Information.EventName);
            }

            WorkMonth = informations.Information.WorkMonth;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkListFileInformation"/> class.
        /// </summary>
        /// <param name="information">The information.</param>
        public WorkListFileInformation(WorkListFileInformation information)
            : this()
        {
            // Deep copy: strings, file information, header and lists are rebuilt so the clone
            // shares no lists with the source.
            this.ID = string.Copy(information.ID);

            // Throws if ID or OriginalPath is null, so only fully set instances can be copied.
            this.OriginalPath = string.Copy(information.OriginalPath);

            this.WorkFileInformation = new FileInformation(information.WorkFileInformation);

            foreach (var sourceInformation in information.SourceFileInformations)
            {
                this.SourceFileInformations.Add(new FileInformation(sourceInformation));
            }

            this.FormInformation = new Selnevel.QuickMenu.Xml.Showcase.Header(information.FormInformation);

            // IsDeleted is copied, so a clone of a deleted work stays deleted.
            this.IsDeleted = information.IsDeleted;
            this.ScenarioPriority = information.ScenarioPriority;

            foreach (var personName in information.PersonNames)
            {
                this.PersonNames.Add(string.Copy(personName));
            }

            if (string.IsNullOrEmpty(information.EventName) == false)
            {
                this.EventName = string.Copy(information.EventName);
            }

            WorkMonth = information.WorkMonth;
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public virtual object Clone()
        {
            return new WorkListFileInformation(this);
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public WorkListFileInformation CastedClone()
        {
            // Clone always builds this type, so the cast does not yield null here unless a
            // subclass overrides Clone.
            return this.Clone() as WorkListFileInformation;
        }

        /// <summary>
        /// 作品と、作品に使用したオリジナル画像が存在したらtrueが返ります。
        /// 存在しない場合は、falseが返ります。
        /// </summary>
        public bool CheckAllWorkImages()
        {
            // The work must exist on disk and must not have failed to load; a load result that is
            // not false counts as acceptable.
            if (this == null || !File.Exists(this.WorkFileInformation.FilePath) ||
                this.WorkFileInformation.ImageDataLoadResult == false)
            {
                return false;
            }

            // Every source must pass; one missing, null or failed source makes the whole work
            // invalid.
            foreach (var sourceFileInformation in this.SourceFileInformations)
            {
                if (sourceFileInformation != null && File.Exists(sourceFileInformation.FilePath)
                    && sourceFileInformation.ImageDataLoadResult != false)
                {
                    continue;
                }

                return false;
            }

            // A work with no sources is valid once the work image itself passes.
            return true;
        }
    }
}
