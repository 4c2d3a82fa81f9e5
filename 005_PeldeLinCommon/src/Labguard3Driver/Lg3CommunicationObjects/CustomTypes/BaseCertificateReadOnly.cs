/*
 * A base certificate type whose only value is a date.
 */
using Labguard3Driver.Lg3CommunicationObjects.Misc;
using System;

namespace Labguard3Driver.Lg3CommunicationObjects.CustomTypes
{
    public class BaseCertificateReadOnly: ICustomType
    {
        /// <summary>
        /// The default is what CTimeConverter returns for a C time of zero.
        /// </summary>
        public DateTime Date { get; set; } = CTimeConverter.ConvertCTime(0);
    }
}
