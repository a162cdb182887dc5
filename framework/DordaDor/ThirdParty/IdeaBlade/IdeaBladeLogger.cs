using DordaDor.Core.Logger;
using IdeaBlade.Core;

namespace DordaDor.ThirdParty.IdeaBlade
{
    /// <summary>
    /// Writes to the IdeaBlade trace (TraceFns).
    /// </summary>
    public class IdeaBladeLogger : BaseLogger
    {
        protected override void Write(string line)
        {
            TraceFns.WriteLine("{0}", line);
        }
    }
}
