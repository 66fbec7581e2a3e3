namespace MockApi.Dto
{
    /// <summary>
    /// Vehicle Plate Information Response
    /// </summary>
    public class VehiclePlateDto
    {
        /// <summary>
        /// Sequence Number
        /// </summary>
        public long SequenceNumber { get; set; }

        /// <summary>
        /// Registration Issue Date (Hijri)
        /// </summary>
        public string RegIssueDate { get; set; }

        /// <summary>
        /// Registration Expiry Date (Hijri)
        /// </summary>
        public string RegExpiryHDate { get; set; }

        /// <summary>
        /// Vehicle Make/Manufacturer
        /// </summary>
        public string VehicleMaker { get; set; }

        /// <summary>
        /// Vehicle Model
        /// </summary>
        public string VehicleModel { get; set; }

        /// <summary>
        /// Model Year
        /// </summary>
        public int ModelYear { get; set; }

        /// <summary>
        /// Vehicle Color
        /// </summary>
        public string MajorColor { get; set; }

        /// <summary>
        /// Registration Place
        /// </summary>
        public string RegPlace { get; set; }

        /// <summary>
        /// Legal Status
        /// </summary>
        public bool LegalStatus { get; set; }

        /// <summary>
        /// Owner National ID
        /// </summary>
        public long OwnerId { get; set; }

        /// <summary>
        /// Log ID
        /// </summary>
        public int LogId { get; set; }
    }
}
