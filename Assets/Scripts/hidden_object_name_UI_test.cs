/*
 * Fills a fixed set of UI slots with the hidden objects to find, either as translated names or as
 * black silhouettes, depending on DisplayType. Assign_Display_List reads the object count from the
 * ObjectsInitializer and caps the in-use count at the slot count. It then fills each slot and
 * records the slot in each non-null object's place_index before activating that object. ReAssign
 * later moves the next unshown object into a freed slot while any remain, and otherwise blanks the
 * slot. Name hints appear only in the regular mode.
 */
using System;

[Serializable]
public class hidden_object_name_UI_test : UnityEngine.MonoBehaviour
{
	public DisplayTypess DisplayType = default(DisplayTypess);
	
	private int total_Objects = 0;
	
	/// <summary>
	/// Number of slots filled so far. ReAssign also uses it as the index of the next unshown object
	/// in Hidden_objects.
	/// </summary>
	private int InUse_Objects = default(int);
	
	/// <summary>
	/// Objects beyond the slot count that are still waiting for a free slot.
	/// </summary>
	private int remaining_Objects = default(int);
	
	/// <summary>
	/// Base scale for silhouette images, set to 1 in the constructor and divided by the aspect
	/// ratio in assign_Silhouette_objects.
	/// </summary>
	public float silhouetteScale;
	
	/// <summary>
	/// The slots in actual use: a prefix of names_text built by assign_text_length.
	/// </summary>
	public UnityEngine.UI.Text[] names;
	
	public UnityEngine.UI.Text[] names_text;
	
	public UnityEngine.GameObject[] images_list;
	
	public int count_objects_assigned;
	
	private ObjectsInitializer object_initializer;
	
	public UnityEngine.GameObject obj_to_choose;
	
	public xmllanguage xmllanguage_;
	
	private name_hint name_hint_object;
	
	public hidden_object_name_UI_test()
	{
		this.silhouetteScale = 1;
	}
	
	public virtual void Awake()
	{
		xmllanguage_ = FindObjectOfType<xmllanguage>();
		object_initializer = FindObjectOfType<ObjectsInitializer>();
		name_hint_object = FindObjectOfType<name_hint>();
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void Assign_Display_List()
	{
		object_initializer = FindObjectOfType<ObjectsInitializer>();
		if (object_initializer != null && object_initializer.Hidden_objects != null)
		{
			total_Objects = object_initializer.objects_num;
			if (DisplayType == DisplayTypess.regular)
			{
				assign_text_length();
				perform_assigning_texts();
			}
			else if (DisplayType == DisplayTypess.silhouette)
			{
				assign_silhouette_length();
				perform_assigning_silhouette();
			}
			else
			{
				// Any other display type is switched to regular, but no slots are filled on this
				// call.
				DisplayType = DisplayTypess.regular;
			}
		}
		else
		{
			UnityEngine.Debug.LogError("initializer not found or objects not found \n" + object_initializer);
		}
	}
	
	public virtual void perform_assigning_silhouette()
	{
		// Hidden_objects must hold at least InUse_Objects entries. A null entry blanks its slot
		// and is skipped for indexing and activation.
		for (int i = 0; i < InUse_Objects; i++)
		{
			assign_Silhouette_objects(object_initializer.Hidden_objects[i], i);
			if (object_initializer.Hidden_objects[i] != null)
			{
				Assign_activeObject_index_val(object_initializer.Hidden_objects[i], i);
				Activate_activeObject(object_initializer.Hidden_objects[i]);
			}
		}
	}
	
	public virtual void perform_assigning_texts()
	{
		for (int i = 0; i < InUse_Objects; i++)
		{
			assign_name(object_initializer.Hidden_objects[i], i);
			if (object_initializer.Hidden_objects[i] != null)
			{
				Assign_activeObject_index_val(object_initializer.Hidden_objects[i], i);
				Activate_activeObject(object_initializer.Hidden_objects[i]);
			}
		}
	}
	
	public virtual void assign_Silhouette_objects(ActiveObject @object, int index)
	{
		if (@object == null)
		{
			images_list[index].gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
			return;
		}
		if (!images_list[index].gameObject.GetComponent<UnityEngine.UI.Image>())
		{
			images_list[index].AddComponent<UnityEngine.UI.Image>();
		}
		images_list[index].gameObject.GetComponent<UnityEngine.UI.Image>().sprite = @object.GetComponent<UnityEngine.SpriteRenderer>().sprite;
		// Bounds are divided by 150 on both axes, and only their ratio is used below. When width
		// equals height, neither branch runs and the slot keeps its earlier scale.
		UnityEngine.Vector2 silSize = new UnityEngine.Vector2(@object.GetComponent<UnityEngine.Renderer>().bounds.size.x / 150, @object.GetComponent<UnityEngine.Renderer>().bounds.size.y / 150);
		// The image is first scaled uniformly by silhouetteScale over the aspect ratio, then its
		// long axis is multiplied back by that ratio. Example: bounds of 300 by 150 give a ratio
		// of 2 and a uniform scale of 0.5; x then returns to 1, giving 1 by 0.5.
		if (silSize.x > silSize.y)
		{
			float x;
			x = silSize.x / silSize.y;
			images_list[index].transform.localScale = UnityEngine.Vector3.one * silhouetteScale / x;
			float scaleX;
			scaleX = images_list[index].GetComponent<UnityEngine.UI.Image>().rectTransform.localScale.x * x;
			UnityEngine.Vector3 scale;
			scale = images_list[index].GetComponent<UnityEngine.UI.Image>().rectTransform.localScale;
			scale.x = scaleX;
			images_list[index].GetComponent<UnityEngine.UI.Image>().rectTransform.localScale = scale;
		}
		else if (silSize.y > silSize.x)
		{
			float y;
			y = silSize.y / silSize.x;
			images_list[index].transform.localScale = UnityEngine.Vector3.one * silhouetteScale / y;
			float scaleY;
			scaleY = images_list[index].GetComponent<UnityEngine.UI.Image>().rectTransform.localScale.y * y;
			UnityEngine.Vector3 scale;
			scale = images_list[index].GetComponent<UnityEngine.UI.Image>().rectTransform.localScale;
			scale.y = scaleY;
			images_list[index].GetComponent<UnityEngine.UI.Image>().rectTransform.localScale = scale;
		}
		// Tinting the sprite black makes it show as a silhouette.
		images_list[index].gameObject.GetComponent<UnityEngine.UI.Image>().color = UnityEngine.Color.black;
	}
	
	public virtual void assign_silhouette_length()
	{
		// Caps the in-use count at the slot count, since the else branch works out to
		// images_list.Length. Example: 12 objects and 8 slots give 8 in use and 4 remaining.
		if (total_Objects <= images_list.Length)
		{
			InUse_Objects = total_Objects;
		}
		else
		{
			remaining_Objects = total_Objects - images_list.Length;
			InUse_Objects = total_Objects - remaining_Objects;
		}
	}
	
	public virtual void assign_name(ActiveObject obj, int index)
	{
		if (obj == null)
		{
			names[index].text = string.Empty;
		}
		else if (xmllanguage_ != null)
		{
			// The object's name is the key for its translated word.
			names[index].text = xmllanguage_.GetLanguageWord(obj.name.ToString());
		}
		else if (xmllanguage_ == null)
		{
			UnityEngine.Debug.LogError("xlm language not found: " + xmllanguage_);
		}
	}
	
	public virtual void Assign_activeObject_index_val(ActiveObject obj, int index_val)
	{
		obj.place_index = index_val;
	}
	
	public virtual void assign_text_length()
	{
		// Same cap as for silhouettes, but measured against names_text.
		if (total_Objects <= names_text.Length)
		{
			InUse_Objects = total_Objects;
		}
		else
		{
			remaining_Objects = total_Objects - names_text.Length;
			InUse_Objects = total_Objects - remaining_Objects;
		}
		// names is rebuilt on each call, so it holds only the slots that are filled.
		names = new UnityEngine.UI.Text[InUse_Objects];
		for (int i = 0; i < InUse_Objects; i++)
		{
			names[i] = names_text[i];
		}
	}
	
	public virtual void ReAssign(int index)
	{
		// Example: with 12 objects and 8 slots, the first freed slot gets Hidden_objects[8],
		// remaining drops to 3, and InUse_Objects rises to 9.
		if (remaining_Objects > 0)
		{
			if (DisplayType == DisplayTypess.silhouette)
			{
				assign_Silhouette_objects(object_initializer.Hidden_objects[InUse_Objects], index);
				remaining_Objects--;
			}
			else
			{
				assign_name(object_initializer.Hidden_objects[InUse_Objects], index);
				remaining_Objects--;
			}
			// place_index records which slot the object occupies, so that this slot can be
			// reassigned later. A null entry only clears the slot, as in the first fill.
			if (object_initializer.Hidden_objects[InUse_Objects] != null)
			{
				Assign_activeObject_index_val(object_initializer.Hidden_objects[InUse_Objects], index);
				Activate_activeObject(object_initializer.Hidden_objects[InUse_Objects]);
			}
			// Advancing the counter points it at the next unshown object for the following call.
			++InUse_Objects;
		}
		else if (DisplayType == DisplayTypess.silhouette)
		{
			assign_Silhouette_objects(null, index);
		}
		else
		{
			assign_name(null, index);
		}
	}
	
	public virtual void Activate_activeObject(ActiveObject @object)
	{
		@object.Activate(true);
	}
	
	public virtual UnityEngine.Vector3 Get_Object_to_Choose(ActiveObject @object)
	{
		// Converts obj_to_choose's screen position to a world point through the main camera.
		return UnityEngine.Camera.main.ScreenToWorldPoint(obj_to_choose.transform.position);
	}
	
	public virtual void activate_name_hint(string obj_name)
	{
		// Silhouette mode shows no hint text.
		if (DisplayType == DisplayTypess.silhouette)
		{
			return;
		}
		for (int i = 0; i < names.Length; i++)
		{
			// Slots are matched by GameObject name, which name_in_list passes from its own object.
			if (names[i].gameObject.name == obj_name)
			{
				// The hint gets the slot's shown text and position, and only the position's y is
				// used.
				StartCoroutine_Auto(name_hint_object.Initialize_values_and_activate(names[i].text, names[i].rectTransform.position));
			}
		}
	}
	
	public virtual void DeActivate_hint()
	{
		if (DisplayType == DisplayTypess.silhouette)
		{
			return;
		}
		name_hint_object.Deactivate_name_hint();
	}
}
