using PeldeLin.Binary;
using PeldeLin.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace PeldeLin.Common.Protocol.SW2P
{
    public class ClientIdData
    {
        /// <summary>
        /// Identifiant du client
        /// </summary>
        public byte[] Id { get; private set; }

        /// <summary>
        /// Message envoyé au serveur
        /// </summary>
        public bool IsFromId { get; private set; }

        /// <summary>
        /// ID en format caractères ASCII plutôt que Hexa
        /// </summary>
        public bool IsAscii { get; private set; }

        /// <summary>
        /// Need ACK ou pas
        /// </summary>
        public bool NeedAck { get; private set; }


        /// <summary>
        /// Constructeur standard
        /// </summary>
        /// <param name="isFromId"></param>
        /// <param name="isAscii"></param>
        /// <param name="id"></param>
        public ClientIdData(bool isFromId, bool isAscii, byte[] id)
        {
            this.Id = id;
            this.IsFromId = isFromId;
            this.IsAscii = isAscii;
            this.NeedAck = false;
        }

        /// <summary>
        /// constructeur qui permet de mettre need ackn en param
        /// </summary>
        /// <param name="isFromId"></param>
        /// <param name="isAscii"></param>
        /// <param name="needAck"></param>
        /// <param name="id"></param>
        public ClientIdData(bool isFromId, bool isAscii, bool needAck, byte[] id)
        {
            this.Id = id;
            this.IsFromId = isFromId;
            this.IsAscii = isAscii;
            this.NeedAck = needAck;
        }

        /// <summary>
        /// met à jour l'attribut NeedAck (ex : connexion vers Id pour set une val par défaut)
        /// </summary>
        public void SetNeedAckTrue()
        {
            this.NeedAck = true;
        }

        /// <summary>
        /// Renvoi les octets pour être envoyé sur le bus de données
        /// </summary>
        /// <returns></returns>
        public byte[] GetBytes()
        {
            // Construit le byte de tête
            
            // Longueur de l'Id (sur 5 premiers bits)
            byte headerByte = (byte)Id.Length;
            // Message de from Id
            if (IsFromId) { headerByte |= (1 << 7); }
            // Id en caractère ascii plutôt que Hexa 
            if (IsAscii) { headerByte |= (1 << 6); }
            // Demande d'accusé de réception
            if (NeedAck) { headerByte |= (1 << 5); }

            List<byte> output = new List<byte>();
            output.Add(headerByte);
            output.AddRange(Id);
            return output.ToArray();
        }

        public String IdString
        {
            get
            {
                if (this.IsAscii)
                {
                    return Encoding.ASCII.GetString(this.Id);
                }
                else
                {
                    return ByteUtils.byteArrayToString(this.Id);
                }
            }
        }

        public override bool Equals(object obj)
        {
            if (obj is ClientIdData) {
                ClientIdData otherClientIdData = obj as ClientIdData;
                return (otherClientIdData.IsFromId == this.IsFromId
                    && otherClientIdData.IsAscii == this.IsAscii
                    && otherClientIdData.Id.SequenceEqual(this.Id));
            }
            return false;
        }

        public override int GetHashCode() {
            int result = 0;

            if(IsAscii)
            {
                result = Math.Abs(("ASCII" + this.IdString).GetHashCode());
            }
            else
            {
                result = Math.Abs(("HEXA" + this.IdString).GetHashCode());
            }

            if (IsFromId)
            {
                result *= -1;
            }

            return result;
        }
    }

    /// <summary>
    /// Classe représentant un message SW2P N'importe qu'elle version, avec N'importe qu'elle payload
    /// </summary>
    public class Message : EventArgs
    {
        public MessageHeader Header { get; private set; }

        public IBinObject Payload { get; private set; }

        public int CustomerId { get; private set; }

        /// <summary>
        /// Constructeur pour une majorité des messages reçus
        /// </summary>
        /// <param name="header"></param>
        /// <param name="payloadBin"></param>
        /// <param name="customerId"></param>
        private Message(MessageHeader header, byte[] payloadBin, int customerId)
        {
            Header = header;
            Payload = new Payloads.GenericPayload(payloadBin);
            CustomerId = customerId;
        }

        /// <summary>
        /// Constructeur pour la reconstruction des messages regroupés en interne
        /// </summary>
        /// <param name="type"></param>
        /// <param name="version"></param>
        /// <param name="subType"></param>
        /// <param name="clientId"></param>
        /// <param name="payload"></param>
        /// <param name="customerId"></param>
        private Message(EnumType type, EnumVersion version, byte subType, ClientIdData clientId, IBinObject payload, int customerId)
        {
            Header = new MessageHeader(type, version, subType, clientId);
            Payload = payload;
            CustomerId = customerId;
        }

        /// <summary>
        /// Constructeur pour la décomposition des messages regroupés
        /// </summary>
        /// <param name="type"></param>
        /// <param name="version"></param>
        /// <param name="subType"></param>
        /// <param name="clientId"></param>
        /// <param name="payloadBin"></param>
        /// <param name="customerId"></param>
        private Message(EnumType type, EnumVersion version, byte subType, ClientIdData clientId, byte[] payloadBin, int customerId)
        {
            Header = new MessageHeader(type, version, subType, clientId);
            Payload = new Payloads.GenericPayload(payloadBin);
            CustomerId = customerId;
        }

        /// <summary>
        /// Créé un message à partir d'un header et d'un payload brut
        /// </summary>
        /// <param name="header"></param>
        /// <param name="payloadBin"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public static Message FromSocket(MessageHeader header, byte[] payloadBin, int customerId)
        {
            return new Message(header, payloadBin, customerId);
        }

        /// <summary>
        /// Parse un message à partir d'un tableau de bytes (rx depuis le nerwork)
        /// </summary>
        public static Message FromBytes(byte[] bytes)
        {
            byte type = bytes[0]; //current type
            byte subtype = bytes[1];// current subtype

            // Vérifie si le type fait partie du protocol
            if (type == 0 || (int)type > 0x8F)
            {
                throw new Exceptions.MessageException("Type inconnu. Import du message annulé : " + type.ToString() + " " + subtype.ToString() + " [" + ByteUtils.byteArrayToString(bytes) + "]");
            }

            bool isFromId = (bytes[2] & (1 << 7)) == (1 << 7);
            bool isAscii = (bytes[2] & (1 << 6)) == (1 << 6);
            bool needAcknowledge = (bytes[2] & (1 << 5)) == (1 << 5);
            byte idLength = (byte)(bytes[2] & 0x1F);
            if (idLength > 24) { throw new Exceptions.MessageException("Taille de l'ID>24 : " + idLength.ToString() + "  pour type " + type.ToString() + "  et sous type " + subtype.ToString() + " !!!! On rejette le message à importé (isFromId : " + isFromId.ToString() + "; isAscii : " + isAscii.ToString() + ")"); }


            byte[] idBytes = bytes.Skip(3).Take(idLength).ToArray();
            ClientIdData clientIdDataFromMe = new ClientIdData(isFromId, isAscii, needAcknowledge, idBytes);

            MessageHeader header = MessageHeader.FromSocket(type, subtype, clientIdDataFromMe);

            int payloadLengthPos = 3 + (int)idLength;
            int payloadLength = ByteUtils.BigBufferToUInt16(bytes.Skip(payloadLengthPos).Take(2).ToArray(), 0);
            if (payloadLength > 1000)
            {
                throw new Exceptions.MessageException("La taille est trop grande (>1000). On rejette");
            }
            byte[] payloadBin = bytes.Skip(payloadLengthPos + 2).Take(payloadLength).ToArray();

            int customerId = 0;
            if (((byte)header.Version) != 0) // version 1 mtm sans customerId
            {
                customerId = BitConverter.ToInt32(bytes.Skip(payloadLengthPos + 2 + payloadLength).Take(4).ToArray(), 0);
            }

            return new Message(header, payloadBin, customerId);
        }

        /// <summary>
        /// Extrait un message depuis un message regroupé
        /// </summary>
        /// <param name="sourceMessage"></param>
        /// <returns></returns>
        public static Message FromGroupedMessage(Message sourceMessage)
        {
            Payloads.GroupedMessage groupedMessage = new Payloads.GroupedMessage(sourceMessage.Payload.GetBytes());
            return new Message(groupedMessage.Type, sourceMessage.Header.Version, groupedMessage.SubType, sourceMessage.Header.ClientIdData, groupedMessage.Payload, sourceMessage.CustomerId);
        }

        /// <summary>
        /// Création d'une commande de type Gateway en utilisant (payload binaire trivial)
        /// </summary>
        /// <param name="subType"></param>
        /// <param name="clientId"></param>
        /// <param name="payload"></param>
        /// <returns></returns>
        public static Message CommandGatewayLoRa(byte subType, ClientIdData clientId, byte[] payload) { return ForDefaultVersion(EnumType.CommandGatewayLoRa, subType, clientId, payload); }
        public static Message CommandGatewayLoRa(byte subType, ClientIdData clientId, IBinObject payload) { return ForDefaultVersion(EnumType.CommandGatewayLoRa, subType, clientId, payload); }
        
        /// <summary> Crée un message {Command}/{SubType} à partir d'un payload </summary>
        public static Message CommandToDevice(byte subType, ClientIdData clientId, byte[] payload) { return ForDefaultVersion(EnumType.Command, subType, clientId, payload); }
        public static Message CommandToDevice(byte subType, ClientIdData clientId, IBinObject payload) { return ForDefaultVersion(EnumType.Command, subType, clientId, payload); }
        
        /// <summary> Crée un message à partir de la version par défaut </summary>
        public static Message ForDefaultVersion(EnumType type, byte subType, ClientIdData clientId, IBinObject payload)
        {
            return new Message(type, EnumVersion.Default, subType, clientId, payload, 0);
        }
        public static Message ForDefaultVersion(EnumType type, byte subType, ClientIdData clientId, byte[] payload)
        {
            return new Message(type, EnumVersion.Default, subType, clientId, payload, 0);
        }

        /// <summary> Crée un message à partir d'une version spécifique </summary>
        public static Message ForSpecificVersion(EnumVersion version, int customerId, EnumSubTypeGroupedMessages group, EnumType type, byte subType, ClientIdData clientId, IBinObject payload)
        {
            return GetGroupedMessageIfNeeded(group, new Message(type, version, subType, clientId, payload, customerId));
        }
        public static Message ForSpecificVersion(EnumVersion version, int customerId, EnumSubTypeGroupedMessages group, EnumType type, byte subType, ClientIdData clientId, byte[] payload)
        {
            return GetGroupedMessageIfNeeded(group, new Message(type, version, subType, clientId, payload, customerId));
        }

        /// <summary>
        ///  Regroup un message si nécessaire
        /// </summary>
        /// <param name="group"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        private static Message GetGroupedMessageIfNeeded(EnumSubTypeGroupedMessages group, Message message)
        {
            switch (message.Header.Version)
            {
                case EnumVersion.Default:
                case EnumVersion.V3:
                case EnumVersion.V4:
                    return message;
                case EnumVersion.V1:
                case EnumVersion.V5:
                case EnumVersion.V6:
                case EnumVersion.V7:
                    if (group == EnumSubTypeGroupedMessages.NotGrouped)
                    {
                        return message;
                    }
                    else
                    {
                        Payloads.GroupedMessage groupedMessage = new Payloads.GroupedMessage(message);
                        return new Message(EnumType.GroupedMessages, message.Header.Version, (byte)group, message.Header.ClientIdData, groupedMessage, message.CustomerId);
                    }
                default:
                    return message;
            }
        }

        /// <summary>
        /// Renvoi le message au format String(affichage)
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string payload = ByteUtils.byteArrayToString(Payload.GetBytes());

            string direction = "?";
            string clientId = "?";
            if (this.Header.ClientIdData != null)
            {
                direction = (this.Header.ClientIdData.IsFromId) ? " >> " : " << ";
                clientId = this.Header.ClientIdData.IdString;
            }
            return string.Format("{0}/{1}(v{6}) {2} {3} {4} ({5}o)", Header.EnumType, Header.SubType, clientId, direction, payload, Payload.GetBytes().Length, (byte)Header.Version);
        }

        /// <summary>
        /// Renvoi les octets du message
        /// </summary>
        public byte[] GetBytes()
        {
            List<byte> result = new List<byte>();
            result.AddRange(Header.GetBytes());
            byte[] payloadBytes = Payload.GetBytes();
            result.AddRange(ByteUtils.UInt16ToBigBuffer(Convert.ToUInt16(payloadBytes.Length)));
            result.AddRange(payloadBytes);

            if (((byte)Header.Version) != 0) // version 1 pas de customerId
            {
                result.AddRange(BitConverter.GetBytes(CustomerId));
            }
            return result.ToArray();
        }



        /// <summary>
        /// Créé un message de connexion
        /// </summary>
        /// <param name="clientIdDataFromMe"></param>
        /// <param name="connectionPayload"></param>
        /// <returns></returns>
        public static Message Connection(ClientIdData clientIdDataFromMe, IBinObject connectionPayload)
        {
            return new Message(EnumType.Connection, EnumVersion.Default, (byte)EnumSubTypeConnection.NewConnection, clientIdDataFromMe, connectionPayload, 0);
        }

        /// <summary>
        /// Créé un ACK de connexion
        /// </summary>
        /// <param name="clientIdTo"></param>
        /// <returns></returns>
        public static Message ConnectionAck(ClientIdData clientIdTo)
        {
            // On créé un payload contenant l'heure actuelle
            uint now = TimestampUtils.GetCurrentTimestamp();
            byte[] nowBin = ByteUtils.UInt32ToBigBuffer(now);

            return new Message(EnumType.Connection, EnumVersion.Default, (byte)EnumSubTypeConnection.Ack, clientIdTo, nowBin, 0);
        }

        /// <summary>
        /// Créé un message de souscription
        /// </summary>
        /// <param name="clientIdDataFromMe"></param>
        /// <param name="subscriptionPayload"></param>
        /// <returns></returns>
        public static Message Subscription(ClientIdData clientIdDataFromMe, IBinObject subscriptionPayload)
        {
            return new Message(EnumType.Subscription, EnumVersion.Default, (byte)EnumSubTypeSubscription.NewSubscription, clientIdDataFromMe, subscriptionPayload, 0);
        }

        public static Message StopSubscription()
        {
            return new Message(EnumType.Subscription, EnumVersion.Default, (byte)EnumSubTypeSubscription.StopAll, null, new byte[1], 0);
        }

        public static Message ActivateSubscription()
        {
            return new Message(EnumType.Subscription, EnumVersion.Default, (byte)EnumSubTypeSubscription.ActivateAll, null, new byte[1], 0);
        }

        /// <summary>
        /// Créé un ACK de souscription (mais permet surtout de reset le sessionKeepalive de UdpContext)
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static Message SubscriptionAck(Message message)
        {
            return new Message(EnumType.Subscription, EnumVersion.Default, (byte)EnumSubTypeSubscription.Ack, new ClientIdData(false, message.Header.ClientIdData.IsAscii, message.Header.ClientIdData.Id), new byte[1], 0);
        }

        /// <summary>
        /// Créer un message de Ping
        /// </summary>
        /// <param name="clientIdDataFromMe"></param>
        /// <returns></returns>
        public static Message Ping(ClientIdData clientIdDataFromMe)
        {
            return new Message(EnumType.Connection, EnumVersion.Default, (byte)EnumSubTypeConnection.Ping, clientIdDataFromMe, new byte[0], 0);
        }

        /// <summary>
        /// Créé un message d'accusé de réception
        /// </summary>
        /// <param name="subType"></param>
        /// <param name="clientIdTo"></param>
        /// <returns></returns>
        public static Message Ack(byte subType, ClientIdData clientIdTo)
        {
            return new Message(EnumType.Ack, EnumVersion.Default, subType, clientIdTo, new byte[] { 1 }, 0);
        }
    }

    public class MessageHeader
    {
        public byte TypeAndVersion { get; private set; }
        public byte SubType { get; private set; }
        public ClientIdData ClientIdData { get; set; }

        /// <summary>
        /// Constructeur numéro 1
        /// </summary>
        /// <param name="type"></param>
        /// <param name="version"></param>
        /// <param name="subType"></param>
        /// <param name="clientIdData"></param>
        public MessageHeader(EnumType type, EnumVersion version, byte subType, ClientIdData clientIdData)
        {
            TypeAndVersion = (byte)((byte)type | ((byte)version << 4));
            SubType = subType;
            ClientIdData = clientIdData;
        }

        /// <summary>
        /// Constructeur numéro 2 (utilisé seulement par la fonction FromSocket
        /// </summary>
        /// <param name="typeAndVersion"></param>
        /// <param name="subType"></param>
        /// <param name="clientIdData"></param>
        private MessageHeader(byte typeAndVersion, byte subType, ClientIdData clientIdData)
        {
            this.TypeAndVersion = typeAndVersion;
            this.SubType = subType;
            this.ClientIdData = clientIdData;
        }

        /// <summary>
        /// Créé un MessageHeader depuiq les données reçus d'un socket
        /// </summary>
        /// <param name="typeAndVersion"></param>
        /// <param name="subType"></param>
        /// <param name="clientIdData"></param>
        /// <returns></returns>
        public static MessageHeader FromSocket(byte typeAndVersion, byte subType, ClientIdData clientIdData)
        {
            return new MessageHeader(typeAndVersion, subType, clientIdData);
        }

        /// <summary>
        /// Type du message
        /// </summary>
        public EnumType EnumType
        {
            get { return (EnumType)(TypeAndVersion & 0x8F); }
        }

        /// <summary>
        /// Version du message
        /// </summary>
        public EnumVersion Version
        {
            get { return (EnumVersion)((TypeAndVersion >> 4) & 0x07); }
        }

        /// <summary>
        /// Renvoi les octets du Header
        /// </summary>
        public byte[] GetBytes()
        {
            List<byte> dataHeaderBin = new List<byte>() { TypeAndVersion, SubType };
            dataHeaderBin.AddRange(ClientIdData.GetBytes());
            return dataHeaderBin.ToArray();
        }

    }
}
