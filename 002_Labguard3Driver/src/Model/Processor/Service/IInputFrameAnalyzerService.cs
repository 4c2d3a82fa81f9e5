/*
 * Declares a service that turns an endpoint string into a list of ICommand objects.
 */
using System.Collections.Generic;
using Labguard3Driver.Lg3CommunicationObjects;

namespace Labguard3Driver.Model.Processor.Service
{

    internal interface IInputFrameAnalyzerService
    {
        List<ICommand> Analyze(string endPoint);
    }
}
