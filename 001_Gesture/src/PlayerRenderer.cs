using UnityEngine;

/// <summary>
/// Draws a player under its object: the body of its gender and the models of the worn items, the
/// hat only when shown.
/// </summary>
public class PlayerRenderer : MonoBehaviour
{
    Item m_Weapon;

    public void Render(Player player)
    {
        foreach (Transform part in transform) {
            Destroy(part.gameObject);
        }
        AddPart("Avatar_" + player.gender);

        m_Weapon = null;
        foreach (PlayerItem i in player.items) {
            if (i.weared && (i.rawItem.type != Item.Type.Hat || player.showHat)) {
                AddPart(i.rawItem.model);
                if (i.rawItem.type >= Item.Type.Wand) {
                    m_Weapon = i.rawItem;
                }
            }
        }
    }

    void AddPart(string resource)
    {
        GameObject part = Instantiate(Resources.Load(resource, typeof(GameObject))) as GameObject;
        part.transform.parent = transform;
        Utility.ResetLocalTransform(part.transform);
    }

    /// <summary>
    /// Shows the worn weapon in the battle view's wand or staff slot and hides the other slot.
    /// </summary>
    public void RenderWeapon(MeshRenderer wand, MeshRenderer staff)
    {
        wand.enabled = m_Weapon != null && m_Weapon.type == Item.Type.Wand;
        staff.enabled = m_Weapon != null && m_Weapon.type == Item.Type.Staff;
    }
}
