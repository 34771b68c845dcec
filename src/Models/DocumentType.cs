/*
 * Holds a list of type strings and two label strings, each starting empty rather than null.
 */
using System.Collections.Generic;

namespace ZennoRel.Models
{
    public class DocumentType
    {
        public List<string> Types { get; set; } = new List<string>();
        public string TypeLabel { get; set; } = "";
        public string DescriptionLabel { get; set; } = "";
    }
}
