/*
 * Maps a WebManual function value to the WebManual subclass that builds its URL template. Each
 * call returns a new instance. Values without a case yield null, so callers have to check the
 * result. The class cannot be instantiated and is used only through its static method.
 */
namespace Selnevel.QuickMenu.ManagedWrapper.Manual
{    
    public sealed class Factory
    {
        private Factory()
        {
        }

        public static WebManual GetWebManual(Defines.WebManualFunction function) 
        {
            switch (function)
            {
                case Defines.WebManualFunction.DetailedManual : return new DetailedManual(function);
                case Defines.WebManualFunction.InkInformation : return new InkInformation(function);
                case Defines.WebManualFunction.UsefulFunctions    : return new UsefulFunctions(function);
                // Any function value not listed above returns null instead of throwing.
                default: return null;
            }
        }

        /// <summary>
        /// Gives the same mapping as GetWebManual, with the same null result for unknown values,
        /// but only inside this class.
        /// </summary>
        private static WebManual CreateWebManual(Defines.WebManualFunction function) 
        {
            switch (function)
            {
                case Defines.WebManualFunction.DetailedManual : return new DetailedManual(function);
                case Defines.WebManualFunction.InkInformation : return new InkInformation(function);
                case Defines.WebManualFunction.UsefulFunctions    : return new UsefulFunctions(function);
                default: return null;
            }
        }
    }
}
