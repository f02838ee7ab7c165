/*
 * Reuses two Global.Type numbers, SOLID and PAUSEMENUNUMBERS, as enum values.
 */
namespace GiraffeRoller.helper
{
    enum GiraffeRollerCollisionLayer
    {
        Solid = (int)Global.Type.SOLID,
        PauseMenu = (int)Global.Type.PAUSEMENUNUMBERS
    }
}
