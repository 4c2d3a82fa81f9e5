/*
 * Dispatches a parsed link frame to one of four analyzers chosen by its frame type, collects the
 * frame content they report, turns that content into commands and republishes them through
 * NewFunctionalCommands together with the frame type. Analyze stores the type in currentFrameType
 * because the content callback does not carry it, so the callback relies on Analyze having set it
 * first.
 */
using System;
using System.Collections.Generic;
using Labguard3Driver.Lg3CommunicationObjects;
using Labguard3Driver.Lg3Communication.Lg3CommunicationFrameAnalyzing;
using Labguard3Driver.Lg3Communication.Protocol;

namespace Labguard3Driver.Lg3Communication.Lg3FunctionalFrameAnalyzing
{
    public class ProductFrameAnalyzer
    {
        /// <summary>
        /// Built once in the constructor and reused for every frame, one per base type.
        /// </summary>
        private readonly Dictionary<FrameType, GenericFunctionalFrameAnalyzer> analyzers = new Dictionary<FrameType, GenericFunctionalFrameAnalyzer>();

        private FrameType currentFrameType;

        public ProductFrameAnalyzer()
        {
            analyzers.Add(FrameType.Request, new GenericFunctionalFrameAnalyzer(false, true));
            analyzers.Add(FrameType.Answer, new GenericFunctionalFrameAnalyzer(true, false));
            analyzers.Add(FrameType.Event, new GenericFunctionalFrameAnalyzer(true, true));
            analyzers.Add(FrameType.AckEvent, new GenericFunctionalFrameAnalyzer(false, false));
        }

        public event EventHandler<EventArgs> NewFunctionalCommands;
        
        public void Analyze(Lg3CommunicationFrame frame)
        {
            GenericFunctionalFrameAnalyzer analyzer = null;

            currentFrameType = frame.FrameType;

            // Checked in the order Request, Answer, Event, AckEvent, and the first match wins; a
            // type matching none is dropped without notice.
            if (FrameTypeComparer.Contains(currentFrameType, FrameType.Request))
            {
                analyzer = analyzers[FrameType.Request];
            }
            else if (FrameTypeComparer.Contains(currentFrameType, FrameType.Answer))
            {
                analyzer = analyzers[FrameType.Answer];
            }
            else if (FrameTypeComparer.Contains(currentFrameType, FrameType.Event))
            {
                analyzer = analyzers[FrameType.Event];
            }
            else if (FrameTypeComparer.Contains(currentFrameType, FrameType.AckEvent))
            {
                analyzer = analyzers[FrameType.AckEvent];
            }
            
            if (analyzer != null)
            {
                // The handler is attached only around AnalyzeFrame, so content reported during
                // that call is forwarded and the analyzer keeps no subscription afterwards.
                analyzer.NewFrameContent += Analyzer_NewFrameContent;
                analyzer.AnalyzeFrame(frame);
                analyzer.NewFrameContent -= Analyzer_NewFrameContent;
            }
        }

        private void AnalyzeFrameContent(FrameContent frameContent, uint serialNumber, FrameType frameType)
        {
            var cmds = TurnFrameContentIntoCommands(serialNumber, frameContent, frameType);
            SendEvent(cmds, frameType);
        }

        private void Analyzer_NewFrameContent(object sender, System.EventArgs e)
        {
            // Event args of any other type are ignored; the serial number is cast to uint.
            var newFrameContentEventsArgs = e as FrameContentEventArgs;

            if (newFrameContentEventsArgs != null)
            {
                AnalyzeFrameContent(newFrameContentEventsArgs.FrameContent, (uint)newFrameContentEventsArgs.SerialNumber,
                    currentFrameType);
            }
        }

        private void SendEvent(List<ICommand> commands, FrameType frameType)
        {
            // With no subscribers the built commands are discarded.
            if (NewFunctionalCommands == null) return;

            var fctFrameArgs = new FunctionalCommandsArgs
            {
                FrameType = frameType,
                Commands = commands
            };

            NewFunctionalCommands(this, fctFrameArgs);
        }

        private static List<ICommand> TurnFrameContentIntoCommands(uint serialNumber, FrameContent eventFrameContent, FrameType frameType)
        {
            var commands = new List<ICommand>();
            
            
            // Commands[i] and Data[i] are paired; only the first CmdNumber entries are read, and
            // entries for which the factory returns null are skipped.
            for (int i = 0; i < eventFrameContent.CommandHeader.CmdNumber; i++)
            {
                var cmd = CommandFactory.BuildOutput(eventFrameContent.Commands[i]);

                if (cmd != null)
                {
                    // Event or Request frames without the Data bit are parsed as input; everything
                    // else, e.g. EventData 0x0C, which includes Data 0x04, or any Answer, is
                    // parsed as output.
                    if (!FrameTypeComparer.Contains(frameType, FrameType.Data) && 
                        (FrameTypeComparer.Contains(frameType, FrameType.Event) ||
                        FrameTypeComparer.Contains(frameType, FrameType.Request)))
                    {   
                        cmd.GetInputFromBytes(eventFrameContent.Data[i]);
                    }
                    else
                    {
                        cmd.GetOutputFromBytes(eventFrameContent.Data[i]);
                    }

                    cmd.SerialNumber = serialNumber;
                    commands.Add(cmd);
                }
            }

            return commands;
        }
    }
}
