// Stand-in for Microsoft Word's interop assembly: a plain-text Word with documents, merge fields and a selection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Word
{
    public enum WdUnits
    {
        wdCharacter = 1,
        wdWord = 2,
        wdSentence = 3,
        wdParagraph = 4,
        wdLine = 5,
        wdStory = 6
    }

    /// <summary>
    /// Word itself: holds the open documents; Visible says whether Word would be shown.
    /// </summary>
    public class Application
    {
        public Application()
        {
            Documents = new Documents(this);
            LastStarted = this;
        }

        /// <summary>The Word started last (what a caller starting Word has on screen).</summary>
        public static Application LastStarted { get; private set; }

        public bool Visible { get; set; }

        public Documents Documents { get; }

        public void Quit(object SaveChanges = null)
        {
            foreach (Document document in new List<Document>(Documents.List))
            {
                document.Close(SaveChanges);
            }
        }
    }

    public class Documents : IEnumerable
    {
        private readonly Application application;
        internal readonly List<Document> List = new List<Document>();

        internal Documents(Application application)
        {
            this.application = application;
        }

        public int Count
        {
            get { return List.Count; }
        }

        /// <summary>1-based, as in Word.</summary>
        public Document this[object Index]
        {
            get { return List[Convert.ToInt32(Index) - 1]; }
        }

        /// <summary>Opens a document; its bytes are read as UTF-8 text.</summary>
        public Document Open(object FileName, object ConfirmConversions = null, object ReadOnly = null)
        {
            string path = FileName.ToString();
            Document document = new Document(File.ReadAllText(path, Encoding.UTF8));
            document.FullName = Path.GetFullPath(path);
            document.Application = application;
            List.Add(document);
            return document;
        }

        public IEnumerator GetEnumerator()
        {
            return new List<Document>(List).GetEnumerator();
        }
    }

    /// <summary>
    /// A document as plain text. Merge fields («Name» or { MERGEFIELD Name }) become Fields whose Result
    /// text stands in the document's text.
    /// </summary>
    public class Document
    {
        private static readonly Regex fieldPattern = new Regex(@"«([^»]+)»|\{\s*(MERGEFIELD\s+[^}]*?)\s*\}");
        // The text as plain strings and Field objects in order.
        private readonly List<object> parts = new List<object>();

        public Document(string text = "")
        {
            SetText(text);
            Saved = true;
            Windows = new Windows(this);
        }

        public Application Application { get; internal set; }

        public string FullName { get; set; }

        public string Name
        {
            get { return FullName == null ? "Document" : Path.GetFileName(FullName); }
        }

        /// <summary>The spelling check has run (CheckSpelling was called).</summary>
        public bool SpellingChecked { get; private set; }

        public bool Saved { get; set; }

        public bool Closed { get; private set; }

        public Range Content
        {
            get { return new Range(this, GetText, SetText); }
        }

        public Fields Fields
        {
            get
            {
                List<Field> fields = new List<Field>();
                foreach (object part in parts)
                {
                    if (part is Field)
                    {
                        fields.Add((Field)part);
                    }
                }
                return new Fields(fields);
            }
        }

        public Windows Windows { get; }

        public void CheckSpelling()
        {
            SpellingChecked = true;
        }

        public void Activate()
        {
        }

        /// <summary>Writes the text (UTF-8) to FullName.</summary>
        public void Save()
        {
            if (FullName != null)
            {
                File.WriteAllText(FullName, GetText(), Encoding.UTF8);
            }
            Saved = true;
        }

        public void SaveAs(object FileName)
        {
            FullName = Path.GetFullPath(FileName.ToString());
            Save();
        }

        public void Close(object SaveChanges = null)
        {
            if (SaveChanges is bool && (bool)SaveChanges)
            {
                Save();
            }
            Closed = true;
            if (Application != null)
            {
                Application.Documents.List.Remove(this);
            }
        }

        internal string GetText()
        {
            StringBuilder text = new StringBuilder();
            foreach (object part in parts)
            {
                text.Append(part is Field ? ((Field)part).ResultText : (string)part);
            }
            return text.ToString();
        }

        internal void SetText(string text)
        {
            parts.Clear();
            text = text ?? "";
            int position = 0;
            foreach (Match match in fieldPattern.Matches(text))
            {
                parts.Add(text.Substring(position, match.Index - position));
                string name = match.Groups[1].Value.Contains(" ") ? "\"" + match.Groups[1].Value + "\"" : match.Groups[1].Value;
                string code = match.Groups[1].Success ? " MERGEFIELD " + name + " " : " " + match.Groups[2].Value + " ";
                parts.Add(new Field(this, code, match.Value));
                position = match.Index + match.Length;
            }
            parts.Add(text.Substring(position));
            Saved = false;
        }
    }

    public class Field
    {
        private readonly Document document;
        private string code;
        internal string ResultText;

        internal Field(Document document, string code, string result)
        {
            this.document = document;
            this.code = code;
            ResultText = result;
        }

        /// <summary>The field code, e.g. " MERGEFIELD Cfirst ".</summary>
        public Range Code
        {
            get { return new Range(document, () => code, value => code = value); }
        }

        /// <summary>The text the field shows in the document.</summary>
        public Range Result
        {
            get { return new Range(document, () => ResultText, value => { ResultText = value; document.Saved = false; }); }
        }

        public void Select()
        {
            document.Windows[1].Selection.SetRange(Result);
        }
    }

    public class Fields : IEnumerable
    {
        private readonly List<Field> list;

        internal Fields(List<Field> list)
        {
            this.list = list;
        }

        public int Count
        {
            get { return list.Count; }
        }

        /// <summary>1-based, as in Word.</summary>
        public Field this[int Index]
        {
            get { return list[Index - 1]; }
        }

        public IEnumerator GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }

    /// <summary>A piece of text: the whole content, a field's code or its result.</summary>
    public class Range
    {
        private readonly Func<string> getText;
        private readonly Action<string> setText;

        internal Range(Document document, Func<string> getText, Action<string> setText)
        {
            Document = document;
            this.getText = getText;
            this.setText = setText;
        }

        public Document Document { get; }

        public string Text
        {
            get { return getText(); }
            set { setText(value ?? ""); }
        }

        public void Select()
        {
            Document.Windows[1].Selection.SetRange(this);
        }
    }

    public class Windows : IEnumerable
    {
        private readonly List<Window> list = new List<Window>();

        internal Windows(Document document)
        {
            list.Add(new Window(document));
        }

        public int Count
        {
            get { return list.Count; }
        }

        /// <summary>1-based, as in Word.</summary>
        public Window this[int Index]
        {
            get { return list[Index - 1]; }
        }

        public IEnumerator GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }

    public class Window
    {
        internal Window(Document document)
        {
            Document = document;
            Selection = new Selection(document);
        }

        public Document Document { get; }

        public Selection Selection { get; }
    }

    /// <summary>
    /// The selection: a selected range, or an insertion point at the start or the end of the document.
    /// </summary>
    public class Selection
    {
        private Range range;
        private bool atEnd;

        internal Selection(Document document)
        {
            Document = document;
        }

        public Document Document { get; }

        /// <summary>The selected text ("" for an insertion point).</summary>
        public string Text
        {
            get { return range == null ? "" : range.Text; }
        }

        /// <summary>True when the insertion point is at the end of the document.</summary>
        public bool AtEndOfDocument
        {
            get { return range == null && atEnd; }
        }

        internal void SetRange(Range selected)
        {
            range = selected;
            atEnd = false;
        }

        /// <summary>Collapses the selection; moving by wdStory forward goes to the end of the document.</summary>
        public int Move(object Unit = null, object Count = null)
        {
            int count = Count == null ? 1 : Convert.ToInt32(Count);
            range = null;
            atEnd = count > 0;
            return count;
        }

        /// <summary>Types text at the selection: replaces the selected range, or inserts at the insertion point.</summary>
        public void TypeText(string Text)
        {
            if (range != null)
            {
                range.Text = Text;
                range = null;
            }
            else if (atEnd)
            {
                Document.Content.Text = Document.Content.Text + Text;
            }
            else
            {
                Document.Content.Text = Text + Document.Content.Text;
            }
        }
    }
}
