/*
 * Declares one part of a partial class, with an empty public constructor.
 */
using Otter;

namespace GiraffeRoller.entities.Controllers
{
    partial class SetControllerInputs
    {
        #region Actions

        public SetControllerInputs()
        {
       
        }

        

        #endregion
    }
}
