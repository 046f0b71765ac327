/*
 * JSON-mapped option holding canvasSize as a nested list of float lists.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DataLoader.Entities.Json
{

    [JsonObject]
    public class Option
    {
        [JsonProperty("canvasSize")]
        public List<List<float>> CanvasSize;
    }
}
