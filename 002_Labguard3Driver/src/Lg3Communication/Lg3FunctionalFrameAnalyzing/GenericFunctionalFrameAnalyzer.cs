/*
 * Reassembles a message that may arrive split over several communication frames, decodes it, and
 * raises NewFrameContent. A frame without the Data flag starts a message, and frames with it
 * continue one. Each fragment is appended to a shared 4,000,000-byte buffer, and the whole buffer
 * is analyzed again after each append. A two-state machine tracks whether a message is still
 * incomplete. A partial message is dropped after 20 seconds, or when a new start frame arrives
 * while receiving.
 */
namespace Labguard3Driver.Lg3Communication.Lg3FunctionalFrameAnalyzing
{
    #region using

    using System;

    using Lg3CommunicationFrameAnalyzing;

    using Protocol;

    #endregion

    public class GenericFunctionalFrameAnalyzer
    {
        /// <summary>
        /// isClient and isInput are passed unchanged to ProtocolTools.Analyze, which uses them to
        /// choose input or output data sizes and to decide whether variable-length tails are
        /// parsed.
        /// </summary>
        public GenericFunctionalFrameAnalyzer(bool isClient, bool isInput)
        {
            this.isClient = isClient;
            this.isInputFrame = isInput;
        }

        /// <summary>
        /// Raised with a FrameContentEventArgs, so subscribers cast the EventArgs to reach the
        /// content and the serial number.
        /// </summary>
        public event EventHandler<EventArgs> NewFrameContent;

        public void AnalyzeFrame(Lg3CommunicationFrame frame)
        {
            switch (this.state)
            {
                case State.Waiting:
                    // While waiting, continuation frames with the Data flag are ignored, since
                    // there is no message for them to extend.
                    if ((frame.FrameType & FrameType.Data) != FrameType.Data)
                    {
                        MergeFrame(frame);
                        FrameContent frameContent;
                        var status = AnalyzeFrame(out frameContent);

                        if (status == FrameStatus.OK)
                        {
                            SendEvent(frame.SerialNumber, frameContent);
                            ResetFrame();
                        }
                        else if (status == FrameStatus.IncompleteFrame)
                        {
                            // Records when the message started; the 20-second limit is measured
                            // from this time.
                            this.state = State.Receiving;
                            this.time = DateTime.UtcNow;
                        }
                    }

                    break;
                case State.Receiving:
                    if ((frame.FrameType & FrameType.Data) == FrameType.Data)
                    {
                        MergeFrame(frame);
                        FrameContent fc;
                        var status = AnalyzeFrame(out fc);

                        if (status == FrameStatus.OK)
                        {
                            SendEvent(frame.SerialNumber, fc);
                            ResetFrame();

                            this.state = State.Waiting;
                        }
                        else if ((DateTime.UtcNow - this.time) > new TimeSpan(0, 0, 20))
                        {
                            ResetFrame();

                            this.state = State.Waiting;
                        }
                    }
                    else
                    {
                        // A new start frame while receiving throws away the partial message and
                        // begins again from this frame.
                        this.ResetFrame();
                        MergeFrame(frame);
                        FrameContent fc;
                        var status = AnalyzeFrame(out fc);

                        if (status == FrameStatus.OK)
                        {
                            SendEvent(frame.SerialNumber, fc);
                            this.ResetFrame();
                        }
                        else if (status == FrameStatus.IncompleteFrame)
                        {
                            this.state = State.Receiving;
                            this.time = DateTime.UtcNow;
                        }
                    }

                    break;
            }
        }

        private FrameStatus AnalyzeFrame(out FrameContent frameContent)
        {
            return ProtocolTools.Analyze(this.inputEventFrame, (ushort)this.inputEventFrameSize, this.isInputFrame, this.isClient, out frameContent);
        }

        private void MergeFrame(Lg3CommunicationFrame frame)
        {
            // Appends the fragment's payload at the current end of the buffer; the total must stay
            // within the buffer's 4,000,000 bytes.
            Buffer.BlockCopy(frame.Data, 0, this.inputEventFrame, this.inputEventFrameSize, frame.Data.Length);
            this.inputEventFrameSize += frame.Data.Length;
        }

        private void ResetFrame()
        {
            // Drops the assembled bytes by allocating a new buffer and setting the length back to
            // zero.
            this.inputEventFrame = new byte[4000000];
            this.inputEventFrameSize = 0;
        }

        private void SendEvent(uint serialNumber, FrameContent frameContent)
        {
            if (NewFrameContent != null)
            {
                var args = new FrameContentEventArgs { FrameContent = frameContent, SerialNumber = serialNumber };
                NewFrameContent(this, args);
            }
        }

        #region Private fields

        private readonly bool isClient;
        private readonly bool isInputFrame;
        private byte[] inputEventFrame = new byte[4000000];

        private int inputEventFrameSize;

        /// <summary>
        /// Starts as Waiting, the enum's default value.
        /// </summary>
        private State state;
        private DateTime time = DateTime.UtcNow;

        #endregion

        public enum State
        {
            Waiting,
            Receiving
        }
    }
}
