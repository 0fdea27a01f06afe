using UnityEngine;

/// <summary>
/// Draws a player under its object, as its portrait does, and keeps which weapon it wears.
/// </summary>
public class PlayerRenderer : FriendsPortrait
{
    Item m_Weapon;

    public void Render(Player player)
    {
        Build(player);
        m_Weapon = null;
        foreach (PlayerItem i in player.items) {
            if (i.weared && i.rawItem.type >= Item.Type.Wand) {
                m_Weapon = i.rawItem;
            }
        }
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
