using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;

namespace DordaDor.Core.Serialization
{
    /// <summary>
    /// Turns messages into bytes (to keep them in a queue table) and back. The messages are
    /// [Serializable] classes: every field travels except the [NonSerialized] ones, and the
    /// message's own type (e.g. a subclass kept as BaseMessage) is written with it, so
    /// Deserialize gives back an object of the type that was serialized.
    /// </summary>
    public class MessageSerializer<T>
    {
        public byte[] Serialize(T message)
        {
            if (message == null)
            {
                return new byte[0];
            }
            using (MemoryStream stream = new MemoryStream())
            {
                using (XmlDictionaryWriter writer = XmlDictionaryWriter.CreateBinaryWriter(stream))
                {
                    CreateSerializer().WriteObject(writer, message);
                }
                return stream.ToArray();
            }
        }

        public T Deserialize(byte[] body)
        {
            if (body == null || body.Length == 0)
            {
                return default(T);
            }
            using (XmlDictionaryReader reader = XmlDictionaryReader.CreateBinaryReader(body, XmlDictionaryReaderQuotas.Max))
            {
                return (T)CreateSerializer().ReadObject(reader);
            }
        }

        private static DataContractSerializer CreateSerializer()
        {
            DataContractSerializerSettings settings = new DataContractSerializerSettings();
            settings.DataContractResolver = new TypeNameResolver();
            return new DataContractSerializer(typeof(object), settings);
        }

        /// <summary>
        /// Writes each type by its full name and assembly name and finds it again by them.
        /// </summary>
        private class TypeNameResolver : DataContractResolver
        {
            public override bool TryResolveType(Type type, Type declaredType, DataContractResolver knownTypeResolver, out XmlDictionaryString typeName, out XmlDictionaryString typeNamespace)
            {
                if (knownTypeResolver.TryResolveType(type, declaredType, null, out typeName, out typeNamespace))
                {
                    return true;
                }
                XmlDictionary dictionary = new XmlDictionary();
                typeName = dictionary.Add(type.FullName);
                typeNamespace = dictionary.Add(type.Assembly.GetName().Name);
                return true;
            }

            public override Type ResolveName(string typeName, string typeNamespace, Type declaredType, DataContractResolver knownTypeResolver)
            {
                Type type = knownTypeResolver.ResolveName(typeName, typeNamespace, declaredType, null);
                if (type != null)
                {
                    return type;
                }
                type = Type.GetType(typeName + ", " + typeNamespace);
                if (type != null)
                {
                    return type;
                }
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (assembly.GetName().Name == typeNamespace)
                    {
                        type = assembly.GetType(typeName);
                        if (type != null)
                        {
                            return type;
                        }
                    }
                }
                return null;
            }
        }
    }
}
