// Stand-in for Calterex.LordeRio.dll, the licensed coil calculation library that the Calterex water
// coil module reaches through its proxy (src/Calterex/LordeRio/Coil.cs). The library takes a
// licence password and no key is made for it: this stand-in refuses every password, so each call
// ends in that refusal and no coil is calculated.
namespace Calterex.LordeRio
{
    /// <summary>
    /// The library's coil, as the proxy reflects on it: a public parameterless constructor and
    /// one public Compute.
    /// </summary>
    public class Coil
    {
        /// <summary>
        /// Error number of a refused licence password.
        /// </summary>
        const int PasswordRefused = 100;

        public void Compute( CoilInput input, CoilOutput output )
        {
            output.ErrorNumber = PasswordRefused;
            output.ErrorDescription = "Licence password refused";
        }
    }
}
