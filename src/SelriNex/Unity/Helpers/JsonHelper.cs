/*
 * Converts between JSON text and objects in both directions with Json.NET, one static method per
 * direction and no shared state.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

namespace SelriNex.Unity.Helpers
{
    public static class JsonHelper
    {
        /// <summary>
        /// Deserializes with Json.NET's default settings; any exception it raises,
        /// MissingMethodException included, reaches the caller as a new plain Exception.
        /// </summary>
        public static T getObjectFromJson<T>(string jsonString) where T : new()
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(jsonString);
            }
            catch (MissingMethodException)
            {
                throw new Exception();
            }
            catch (Exception)
            {
                throw new Exception();
            }
        }

        public static string getJSONFromObject(object _object)
        {
            try
            {
                return JsonConvert.SerializeObject(_object);
            }
            catch (MissingMethodException)
            {
                throw new Exception();
            }
            catch (Exception)
            {
                throw new Exception();
            }
        }
    }
}
