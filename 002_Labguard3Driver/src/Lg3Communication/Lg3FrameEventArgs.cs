/*
 * Event argument types that carry results from the frame analyzers. They hold either a command
 * list with its frame type, a single communication frame, or a decoded frame content with the
 * device serial number.
 */
using System;
using System.Collections.Generic;

namespace Labguard3Driver.Lg3Communication
{
    using ComFrameTransmission;

    using Lg3CommunicationObjects;

    using Protocol;

    public class FunctionalCommandsArgs:EventArgs
    {
        public List<ICommand> Commands { get; set; }
        public FrameType FrameType { get; set; }
    }

    public class CommunicationFrameEventArgs : EventArgs
    {
        #region Public Properties

        public CommunicationFrame Frame { get; set; }

        #endregion
    }

    public class FrameContentEventArgs : EventArgs
    {
        #region Public Properties

        public FrameContent FrameContent { get; set; }
        
        public uint SerialNumber
        {
            get;
            set;
        }

        #endregion
    }
}
