namespace Jury.Domain.Entities
{
    /// <summary>
    /// One juror import request: what kind of list is loaded and whether jurors missing from it
    /// are removed. Progress messages of the import go to ImportMessage.
    /// </summary>
    public class ImportSubmission
    {
        public delegate void ImportMessageHandler(string message);
        public event ImportMessageHandler ImportMessage;

        public void RaiseMessage(string message)
        {
            ImportMessage?.Invoke(message);
        }

        public ImportStatusType ImportType { get; set; }

        /// <summary>
        /// The import type as the LoadJurors procedure takes it.
        /// </summary>
        public int ImportTypeAsInt => (int)ImportType;

        public bool RemoveJurorsNotLoaded { get; set; }
    }
}
