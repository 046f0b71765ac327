/*
 * Photo records a photo's identifiers and numbering, wraps its kind value in PhotoKind, and reads
 * its location number from the owning Issue. PhotoKind maps the class string of that value onto
 * PhotoKindEnum.
 */
namespace Common.FieldBook.Issues
{
    public class Photo
    {
        public string Id { get; }
        public int PhotoNumber { get; }
        public string CameraName { get; }
        public string Path { get; set; }
        public int? SequenceNumber { get; set; }
        public PhotoKind Kind { get; }
        public Issue Issue { get; }
        /// <summary>
        /// Read from Issue on each access, so a photo built with a null issue throws here.
        /// </summary>
        public int PhotoLocationNumber => Issue.PhotoLocationNumber;

        /// <summary>
        /// 写真
        /// </summary>
        public Photo(string id, int photoNumber, string cameraName, Issue issue, Utilities.ClassifiableValue photoKind)
        {
            Id = id;
            PhotoNumber = photoNumber;
            CameraName = cameraName;
            this.Kind = new PhotoKind(photoKind);
            this.Issue = issue;
        }

        /// <summary>
        /// Pads with zeros to digit characters: 7 becomes 07, while 123 stays 123 because PadLeft
        /// never truncates.
        /// </summary>
        public static string FormatPhotoNumber(int number, int digit = 2)
        {
            return number.ToString().PadLeft(digit, '0');
        }
    }

    public class PhotoKind
    {
        public Utilities.ClassifiableValue Value;
        public PhotoKindEnum Kind
        {
            get
            {
                // Class strings equal to the enum member names map directly; any other string,
                // null included, becomes custom.
                switch (Value.Class)
                {
                    case "current":
                        return PhotoKindEnum.current;
                    case "fullView":
                        return PhotoKindEnum.fullView;
                    case "undefined":
                        return PhotoKindEnum.undefined;
                    default:
                        return PhotoKindEnum.custom;
                }
            }
        }

        public string Name => Value?.Value ?? string.Empty;

        public PhotoKind(Utilities.ClassifiableValue value)
        {
            // A null value becomes the undefined class, so Kind then returns undefined.
            this.Value = value ?? Undefined();
        }

        private static Utilities.ClassifiableValue Undefined() => new Utilities.ClassifiableValue(PhotoKindEnum.undefined.ToString(), "未入力");
    }
}
