/*
 * Pairs a device serial number with the list of commands that belong to it.
 */
using Labguard3Driver.Lg3CommunicationObjects;
using System.Collections.Generic;

namespace Labguard3Driver.Model.CommandsProcessing.Entity
{

    class CommandsBySerialNumberEntity
    {
        public uint SerialNumber { get; set; }
        public List<ICommand> Commands { get; set; }
    }
}
