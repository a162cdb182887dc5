namespace DomainModel
{
    using IdeaBlade.EntityModel;
    using IdeaBlade.Core.Composition;
    using IdeaBlade.Core.ComponentModel.Composition;
    using IdeaBlade.Validation;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Linq.Expressions;
    using IdeaBlade.Core;
    using IdeaBlade.Util;
    using IdeaBlade.EntityModel.Validation;

    /// <summary>
    /// Pure convenience class used to hold the various PropertyPaths of the ViewCurriculumVersionTraining for easier use
    /// </summary>
    public partial class ViewCurriculumVersionTraining
    {
        /// <summary>
        /// Turns a lambda such as x =&gt; x.CurriculumName into its property path string, so
        /// callers avoid hard-coded names that a rename would silently break.
        /// </summary>
        public static string PathFor(Expression<Func<ViewCurriculumVersionTraining, Object>> expr)
        {
            return PropertyPath.For(expr);
        }
    }
}
