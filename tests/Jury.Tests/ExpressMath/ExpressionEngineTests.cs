using ExpressMath;
using Xunit;

namespace Jury.Tests.ExpressMath
{
    public class ExpressionEngineTests
    {
        [Fact]
        public void Calculate_evaluates_arithmetic()
        {
            var engine = new ExpressionEngine();
            Assert.Equal(14m, engine.Calculate("2+3*4"));
        }
    }
}
