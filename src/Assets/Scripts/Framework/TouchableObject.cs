// The touch area of a control: the Rectangle on the same object.
public class TouchableObject : BaseMonoBehaviour {
}
