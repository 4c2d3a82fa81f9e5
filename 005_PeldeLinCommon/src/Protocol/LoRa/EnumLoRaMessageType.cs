using PeldeLin.Common.Enums;

namespace PeldeLin.Common.Protocol.LoRa
{
    /// <summary>
    /// Utilisé en commande vers capteur LoRa
    /// </summary>
    [NotI18n]
    public enum EnumLoRaMessageType:byte
    {
        /// <summary>
        /// The byte base type keeps every value within 0x00..0xFF. All values are distinct, so a
        /// received code maps to exactly one member.
        /// </summary>
        Measure_2o=0x01,// unsigned char[2]   (0x0001)  ..  (0xFFFF)
        Measure_T1_2o_1o = 0x02,// unsigned char[2][1]       (0x0002)  .. (0x0102)  ..  (0xFF02)   <- t1=0x01 est obsolete
        Measure_2x2o=0x03,// unsigned char[2], unsigned char[2] (0x03)  .. (0x0101) (0x0F01) (0x1001) .. (0xFFFF) 
        Measure_2x2o_1o=0x04,// unsigned char[2], unsigned char[2], unsigned char[1] // Non utilisé sur labGUARD, à voir pour LoRa
        Measure_1o=0x05,//unsigned char[1]; (0x05) .. (0x0F) .. (0xFF)
        Measure_T1_2o=0x06, //  unsigned char[1], unsigned char[2] (0x06) .. (0x001) ... (0x900F) ... (0xFFFF)
        Measure_ToR=0x07,//  uint8_t Digital input 0 (LOW) or 1 (HIGH))
        Presentation=0x10,// 16 / Paquet de présentation # G / PresentationFrame
        Alarm = 0x11,// 17 / Paquet d'alarme # G / AlarmFrame
        SetFullConfig =0x94,//Envoi unilatéral : Non implémenter
        SetTimestampDifference =0x8F,// (143)
        ReadMeasureFromTo =0xA3,// (163)
        RadioPause =0xA4,// (164)
        /// <summary>
        /// Each ReadFromTo code is its measure type plus 0x30, for example 0x31 = 0x30 + Measure_2o
        /// (0x01).
        /// </summary>
        ReadFromToMeasure_2o = 0x31,// (0x11)
        [System.Obsolete] ReadFromToMeasure_T1_2o_1o = 0x32,// (0x12) // Non implémenter car non fonctionnel car port pas ouvert
        ReadFromToMeasure_2x2o = 0x33,//  (0x13)
        ReadFromToMeasure_2x2o_1o = 0x34,//  (0x14) c'est la mesure de temp (on utilise pas celle ci, mais celle du T1)
        ReadFromToMeasure_1o = 0x35,//  (0x15)
        ReadFromToMeasure_T1_2o = 0x36,//  (0x16)
        ReadFromToMeasure_U_ToR = 0x37,//  (0x17)
        Reset =0x92,//  (0x92)
        Led =0x93,//  (0x93)
        WriteGaugingTable = 0x98,//	// Eriture Table conversion
        ReadGaugingTable = 0x99,// 	// Lecture Table conversion	
        /// <summary>
        /// Each answer code is its request minus 0x80: 0x99 - 0x80 = 0x19, and 0x9D - 0x80 = 0x1D.
        /// </summary>
        ReadGaugingTableAnswer = 0x19,//  (0x19)
        ReadFlash = 0x9D,// (157) 
        ReadFlashAnswer = 0x1D// (29) // Réponse après s'être connecté au port 171
    }
}
