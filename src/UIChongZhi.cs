/*
 * Drives a top-up points panel: a setter fills the input field with a points value, and
 * escape-button listeners can be added. On start it places a full-size background mask behind the
 * panel, reusing an existing one by name when there is one. Each frame it shows the current dianka
 * balance, or "--" while that value is -1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


public class UIChongZhi : MonoBehaviour
{
    public InputField inputField;
    public Button escBtn;
    public Button chongzhiBtn;
    public Button btn100;
    public Button btn600;
    public Button btn3000;
    public Button btn10000;
    public Button btn60000;
    protected IapGoodsData m_GoodsData;
    public GameObject ChongzhiObj;
    public Text currentPointText;
    public Texture tex;

    /// <summary>
    /// Writes the amount into the input field as text.
    /// </summary>
    public void SetPoints(int points)
    {
        inputField.text = points.ToString();
    }

    /// <summary>
    /// Each assignment adds another listener; earlier ones are not removed.
    /// </summary>
    public UnityAction onEscBtn
    {
        set { escBtn.onClick.AddListener(value); }
    }

    void Start()
    {
        //白色遮罩
        var mask = UnityEngine.GameObject.Find("BG_MASK");
        // Reuses a scene-wide "BG_MASK" object when one exists, otherwise creates it from the
        // prefab.
        if (mask == null)
        {
            mask = Util3D.CreatePrefabGameObject("UI/System/BgMask");
        }
        mask.name = "BG_MASK";
        mask.transform.parent = transform;
        // Zero offsets stretch the mask's RectTransform to its new parent's rect.
        mask.GetComponent<RectTransform>().offsetMin = Vector3.zero;
        mask.GetComponent<RectTransform>().offsetMax = Vector3.zero;
        mask.GetComponent<RectTransform>().localScale = Vector3.one;
        // As first sibling the mask renders behind the panel's other children.
        mask.transform.SetAsFirstSibling();
        Transform uimask = transform.Find("Mask");
        uimask.GetComponent<Image>().color = Color.white;
        // Layer 5 is the built-in UI layer.
        uimask.gameObject.layer = 5;//UI
    }

    void Update()
    {
        // -1 marks a balance that is not known yet.
        if (GameData.GetInstance().dianka == -1)
        {
            currentPointText.text = "--";
        }
        else
        {
            currentPointText.text = GameData.GetInstance().dianka.ToString();
        }
    }
}
