using UnityEngine.InputSystem;

/// <summary>
/// The actions of the project's WaterInputAction asset, as the Input System generates them: action
/// map Water with one Vector3 action, Rotate, a 3D-vector composite on I/K (up/down), J/L
/// (left/right) and U/O (forward/backward).
/// </summary>
public class WaterInputAction
{
    public WaterActions Water { get; } = new WaterActions();

    public void Enable() => Water.Rotate.Enable();
    public void Disable() => Water.Rotate.Disable();

    public class WaterActions
    {
        public InputAction Rotate { get; } = new InputAction("Rotate", InputActionType.Value);

        public WaterActions()
        {
            Rotate.AddCompositeBinding("3DVector")
                .With("Up", "<Keyboard>/i").With("Down", "<Keyboard>/k")
                .With("Left", "<Keyboard>/j").With("Right", "<Keyboard>/l")
                .With("Forward", "<Keyboard>/u").With("Backward", "<Keyboard>/o");
        }
    }
}
