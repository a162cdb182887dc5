/*
 * Maps enum members to display texts. A StringValueAttribute on a member holds a resource key, and
 * StringEnum looks up that text, falling back to the member name when there is no attribute.
 */
using System;
using System.Collections.Generic;
using DomainModel.Resources;

namespace DomainModel {
    public static class StringEnum<E> {

        public static string Value(E e) {

            var attributes = typeof(E).GetField(e.ToString()).GetCustomAttributes(typeof(StringValueAttribute), false) as StringValueAttribute[];

            if (attributes.Length > 0)
                return attributes[0].Value;

            return Enum.GetName(e.GetType(), e);
        }

        /// <summary>
        /// Keys are the members' numeric values, so two members that share a number make Add throw.
        /// </summary>
        public static Dictionary<int, string> Values() {

            Dictionary<int, string> ret = new Dictionary<int, string>();

            foreach (var enumName in Enum.GetNames(typeof(E))) {

                ret.Add((int)Enum.Parse(typeof(E), enumName), Value((E)Enum.Parse(typeof(E), enumName)));
            }


            return ret;

        }


	    public static E Parse(string value) {
		    E result = (E)Enum.Parse(typeof(E), value);
		    return result;
	    }

    }

    public class StringValueAttribute: Attribute {
        private readonly string _value;

        public StringValueAttribute(string value) {
            _value = value;
        }

        public string Value {

            get  {
                        // _value is a resource key, and the text is fetched from
                        // Common.ResourceManager on every read.
                        return Common.ResourceManager.GetString(_value);
                    }
        }
    }
}
