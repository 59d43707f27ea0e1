/*
 * Maps a template name to a new template object, so callers can create the procedure-rules
 * generator by name alone.
 */
using System;
using Artech.Architecture.Common.Collections;
using Artech.Architecture.Common.Objects;
using Artech.Packages.Patterns.Compiler;
using Artech.Packages.Patterns.Objects;
using Artech.Packages.Patterns;
using Artech.Genexus.Common;
using Artech.Genexus.Common.Objects;
using Artech.TemplateEngine;
using Artech.Helper;
    
namespace Artech.TemplateEngine
{
    // TEMPLATES CLASSES FACTORY
	[Serializable]
    public class TemplatesClassesFactory
    {
        #region Constructor
        /// <summary>
        /// The private constructor means the class is used only through its static method.
        /// </summary>
        private TemplatesClassesFactory(){}
        #endregion    
    
        #region GetTemplateInstance
		public static Template GetTemplateInstance(string templateName)
		{
			// The match is exact and case-sensitive, so any other name, including null, returns
			// null and callers must check the result.
			if(templateName == "ValuesValidatePendingAttributeValueProcedureRules")
			{
				return new ValuesValidatePendingAttributeValueProcedureRules();
			}
			return null;
		}
		#endregion
    }
}
