/*
 * Declares a parameterless delegate used to signal that content has changed.
 */
namespace RalriFen.view
{
    public delegate void ContentChangedEvent();
}
