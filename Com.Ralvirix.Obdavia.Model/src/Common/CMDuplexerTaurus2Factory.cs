using Com.Ralvirix.Obdavia.Model.Enums;

namespace Com.Ralvirix.Obdavia.Model.Common
{
    /// <summary>
    /// Duplexer of the Taurus2 models, whose paper library has no Duplexer object: the same range
    /// and media types as the Andromeda P1.
    /// </summary>
    public class CMDuplexerTaurus2Factory
    {
        public CMDuplexer Create(Destination destination)
        {
            return new CMDuplexer(destination, 1000, 3302, 1397, 4877, CMDuplexerAndromeda1Factory.DuplexMediaTypes);
        }
    }
}
