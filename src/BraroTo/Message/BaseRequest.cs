/*
 * Base for outgoing messages: it holds the request type, and ToDictionary builds a string-keyed
 * dictionary of the object through ObjectExtensions.ToDictionary, limited by its binding flags to
 * public instance members.
 */
using GameDevWare.Serialization;
using System; 
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BraroTo.Message
{
    public class BaseRequest
    {
        public BaseRequest(AbiRequestType type)
        {
            this.type = type;
        }
        public AbiRequestType type { get; set; }

        public IDictionary<String, Object> ToDictionary()
        {
            return ObjectExtensions.ToDictionary(this, BindingFlags.Instance | BindingFlags.Public);
        }

    }
}
