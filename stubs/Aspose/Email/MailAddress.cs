// Stands in for Aspose.Email.Mail.MailAddress and MailAddressCollection. An address is taken as given
// (the callers check it themselves); a string converts to an address ("Name <addr>" or "addr"), and a
// string or an address converts to a collection (a string may list several, split at ',' or ';').
using System;
using System.Collections.Generic;
using System.Linq;

namespace Aspose.Email.Mail
{
    public class MailAddress
    {
        internal MailAddress(string address)
        {
            string text = (address ?? string.Empty).Trim();
            int open = text.LastIndexOf('<');
            int close = text.LastIndexOf('>');
            if (open >= 0 && close > open)
            {
                Address = text.Substring(open + 1, close - open - 1).Trim();
                DisplayName = text.Substring(0, open).Trim().Trim('"').Trim();
            }
            else
            {
                Address = text;
                DisplayName = string.Empty;
            }
        }

        public MailAddress(string address, string displayName)
        {
            Address = (address ?? string.Empty).Trim();
            DisplayName = displayName ?? string.Empty;
        }

        public string Address { get; private set; }

        public string DisplayName { get; private set; }

        public static implicit operator MailAddress(string address)
        {
            return address == null ? null : new MailAddress(address);
        }

        /// <summary>Two addresses are the same when their address parts are (the display name aside).</summary>
        public override bool Equals(object obj)
        {
            MailAddress other = obj as MailAddress;
            return other != null && string.Equals(Address, other.Address, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(Address);
        }

        public override string ToString()
        {
            return DisplayName.Length == 0 ? Address : "\"" + DisplayName + "\" <" + Address + ">";
        }
    }

    public class MailAddressCollection : List<MailAddress>
    {
        public void Add(string addresses)
        {
            foreach (string address in Split(addresses))
                Add(new MailAddress(address));
        }

        public static implicit operator MailAddressCollection(string addresses)
        {
            MailAddressCollection collection = new MailAddressCollection();
            collection.Add(addresses);
            return collection;
        }

        public static implicit operator MailAddressCollection(MailAddress address)
        {
            MailAddressCollection collection = new MailAddressCollection();
            if (address != null)
                collection.Add(address);
            return collection;
        }

        public override string ToString()
        {
            return string.Join(", ", this.Select(a => a.ToString()));
        }

        /// <summary>Splits an address list at ',' and ';' outside quotes and angle brackets; empty entries are dropped.</summary>
        internal static IEnumerable<string> Split(string addresses)
        {
            if (string.IsNullOrEmpty(addresses))
                yield break;
            bool quoted = false;
            bool bracket = false;
            int start = 0;
            for (int i = 0; i <= addresses.Length; i++)
            {
                char c = i < addresses.Length ? addresses[i] : ',';
                if (c == '"')
                    quoted = !quoted;
                else if (c == '<' && !quoted)
                    bracket = true;
                else if (c == '>' && !quoted)
                    bracket = false;
                else if ((c == ',' || c == ';') && !quoted && !bracket)
                {
                    string item = addresses.Substring(start, i - start).Trim();
                    if (item.Length > 0)
                        yield return item;
                    start = i + 1;
                }
            }
        }
    }
}
