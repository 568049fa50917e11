namespace Belsavio.Pages.Smithy
{
    /// <summary>
    /// One step of the smithy scene a report plays: the pose, gaze and face a character takes,
    /// and the camera added to show it.
    /// </summary>
    public class SmithyDrama
    {
        public string Character { get; set; }

        public string PoseName { get; set; }

        public string LookTarget { get; set; }

        public string FacialKey { get; set; }

        public string AdditiveCamera { get; set; }
    }
}
