namespace MelleNor.forms
{
    /// <summary>
    /// Relevante Infos für das Etikett beim Ausdruken vom Bild-Element
    /// </summary>
    internal struct etikettData
    {
        /// <summary>
        /// Every field, ids included, is a string and stays null unless assigned.
        /// </summary>
        public string bildgruppeid, bildgruppe;
        public string praemie, name, fotogruppe, titel,themaid, katid;
    }
}
