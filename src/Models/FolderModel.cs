/*
 * Pairs a folder's display name with its entry ID string.
 */
namespace ZennoRel.Models
{
    public class FolderModel
    {
        public string FolderName { get; set; }
        public string EntryId { get; set; }
    }
}
