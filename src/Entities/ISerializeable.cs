/*
 * Contract for turning an object into a JSON token of type T.
 */
using Newtonsoft.Json.Linq;

namespace Idle3.Sources.Entities
{
    internal interface ISerializeable<T> where T : JToken
    {
        T Serialize();
    }
}
