/*
 * An option identified by a name and a namespace. The constructor rejects a null name or a null
 * namespace by passing an ArgumentNullException to TraceAndThrow on the located IExceptionService,
 * before either property is set. Empty strings pass both checks. The setters are private, so the
 * pair cannot change after construction.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Model
{
    /// <summary>
    /// Implements IFeatureOption
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", 
        Justification = "This class needs to be serialized into XML")]
    public class FeatureOption : IFeatureOption
    {
        public FeatureOption(string optionName, string optionNamespace)
        {
            if (optionName == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("optionName"));
            }
            if (optionNamespace == null)
            {
                ServiceLocator.GetService<IExceptionService>().TraceAndThrow(new ArgumentNullException("optionNamespace"));
            }
            OptionName = optionName;
            OptionNamespace = optionNamespace;
        }

        public string OptionName { get; private set; }

        public string OptionNamespace { get; private set; }
    }
}
