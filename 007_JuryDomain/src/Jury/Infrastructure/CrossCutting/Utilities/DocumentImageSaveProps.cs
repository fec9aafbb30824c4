using System.Collections.Generic;
using System.Linq;
using Jury.Domain.Entities;

namespace Jury.Infrastructure.CrossCutting.Utilities
{
    /// <summary>
    /// Where document page images are stored, read from the settings: in the database
    /// (StoreDocumentImagesInBlob = true) or as files under DocumentImagesShare +
    /// DocumentImagesPath, in folders by save date or, with UseCaseNumberLayout = true, by
    /// CaseNumber. Keys are matched without regard to case; a missing one reads as empty / false.
    /// </summary>
    public class DocumentImageSaveProps
    {
        private readonly Setting.Retriever _settings;

        public DocumentImageSaveProps(IEnumerable<Setting> settings)
        {
            _settings = new Setting.Retriever(settings.ToList());
            StoreDocumentImagesInBlob = GetSetting("StoreDocumentImagesInBlob").ToLower() == "true";
        }

        public bool StoreDocumentImagesInBlob { get; set; }

        /// <summary>
        /// The folder of the case the images belong to, used with the case-number layout.
        /// </summary>
        public string CaseNumber { get; set; }

        /// <summary>The share, ending with its separator (share and path are joined as they are).</summary>
        public string GetDocumentImagesShare()
        {
            return GetSetting("DocumentImagesShare");
        }

        public string GetDocumentImagesPath()
        {
            return GetSetting("DocumentImagesPath");
        }

        public bool UseCaseNumberLayout()
        {
            return GetSetting("UseCaseNumberLayout").ToLower() == "true";
        }

        private string GetSetting(string key)
        {
            return _settings.GetPreference(key).NullSafeTrim();
        }
    }
}
