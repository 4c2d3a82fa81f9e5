/*
 * Holds one parameter entry as four strings, each defaulting to empty so ToString can test Length
 * directly.
 */
using System;

namespace Labguard3Driver.Lg3CommunicationObjects.XmlParsing
{
    public class Lg3Parameter
    {
        public string Chapter { get; set; } = String.Empty;
        public string Classe { get; set; } = String.Empty;
        public string Name { get; set; } = String.Empty;
        public string Value { get; set; } = String.Empty;

        public override string ToString()
        {
            // Omits empty fields. For example, with only Name "Gain" and Value "2" set, the result
            // is " Name:'Gain' Value:'2'", with a leading space because Chapter is empty.
            return string.Format("{0}{1}{2}{3}",
                this.Chapter.Length > 0 ? "Chapter:'" + this.Chapter + "'" : string.Empty,
                this.Classe.Length > 0 ? " Classe:'" + this.Classe + "'" : string.Empty,
                this.Name.Length > 0 ? " Name:'" + this.Name + "'" : string.Empty,
                this.Value.Length > 0 ? " Value:'" + this.Value + "'" : string.Empty);
        }
    }
}
