/*
 * Parameter attribute whose binding does nothing, so Web API reads no value for that parameter
 * from the request.
 */
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http.Controllers;
using System.Web.Http.Metadata;

namespace Jury.Web.Provider
{
    using System;
    using System.Web.Http;

    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false)]
    public class ExcludeFromBindingAttribute : ParameterBindingAttribute
    {
        public override HttpParameterBinding GetBinding(HttpParameterDescriptor parameter)
        {
            return new NullParameterBinding(parameter);
        }

        public class NullParameterBinding : HttpParameterBinding
        {
            public NullParameterBinding(HttpParameterDescriptor parameter) : base(parameter)
            {
            }

            public override Task ExecuteBindingAsync(ModelMetadataProvider metadataProvider,
                HttpActionContext actionContext, CancellationToken cancellationToken)
            {
                // Completes at once without calling SetValue, which leaves the parameter out of
                // ActionArguments for other code, such as an action filter, to fill.
                return Task.Delay(0, cancellationToken);
            }
        }
    }
}
