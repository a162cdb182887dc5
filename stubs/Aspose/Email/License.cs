// Stands in for Aspose.Email.License. There is no Aspose licence here and none may be made: every
// licence offered is refused, as Aspose refuses a licence it cannot accept.
using System;
using System.IO;

namespace Aspose.Email
{
    public class License
    {
        public void SetLicense(Stream stream)
        {
            throw new InvalidOperationException("The Aspose.Email licence is not accepted: this stand-in for Aspose.Email accepts no licence.");
        }
    }
}
