/*
 * Routes each incoming communication frame to a per-device ProductFrameAnalyzer, keyed by serial
 * number, and raises its NewFunctionalCommands event again as this object's own. An analyzer is
 * created the first time a serial number is seen and is kept in the dictionary from then on.
 */
namespace Labguard3Driver.Lg3Communication.Lg3FunctionalFrameAnalyzing
{
    #region Using

    using System;
    using System.Collections.Generic;

    using Lg3CommunicationFrameAnalyzing;

    #endregion

    public class GlobalFunctionalFrameAnalyzer
    {
        readonly Dictionary<uint, ProductFrameAnalyzer> analyzers = new Dictionary<uint, ProductFrameAnalyzer>();

        public event EventHandler<EventArgs> NewFunctionalCommands;

        public void Analyze(Lg3CommunicationFrame communicationFrame)
        {
            ProductFrameAnalyzer productFrameAnalyzer;

            if (!this.analyzers.TryGetValue(communicationFrame.SerialNumber, out productFrameAnalyzer))
            {
                productFrameAnalyzer = new ProductFrameAnalyzer();
                this.analyzers.Add(communicationFrame.SerialNumber, productFrameAnalyzer);
            }

            // The handler is attached only while Analyze runs, so only events raised during that
            // call are forwarded, with this object as the sender.
            productFrameAnalyzer.NewFunctionalCommands += this.Analyzer_NewFunctionalCommands;
            productFrameAnalyzer.Analyze(communicationFrame);
            productFrameAnalyzer.NewFunctionalCommands -= this.Analyzer_NewFunctionalCommands;
        }

        private void Analyzer_NewFunctionalCommands(object sender, EventArgs e)
        {
            NewFunctionalCommands?.Invoke(this, e);
        }
    }
}
