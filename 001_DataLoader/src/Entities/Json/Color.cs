/*
 * Holds an RGBA color read from JSON with double channels, and converts it to the shared color
 * type.
 */
using Common.Utilities;
using Newtonsoft.Json;

namespace DataLoader.Entities.Json
{
    [JsonObject]
    public class Color
    {
        [JsonProperty("red")]
        public double Red { get; set; }
        
        [JsonProperty("green")]
        public double Green { get; set; }
        
        [JsonProperty("blue")]
        public double Blue { get; set; }
        
        [JsonProperty("alpha")]
        public double Alpha { get; set; }

        public Common.Utilities.Color ToCommonColor()
        {
            // Each channel is multiplied by 255 and cast to byte, so 0.5 gives 127, while alpha is
            // passed through as a float.
            return new Common.Utilities.Color((byte)(Red * 255), (byte)(Green * 255), (byte)(Blue * 255), (float) Alpha);
        }
    }
}
