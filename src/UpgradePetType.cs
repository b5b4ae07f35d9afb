/// <summary>
/// Pet upgrade kinds: 0 upgrades attributes and 1 upgrades skills.
/// </summary>
public class UpgradePetType
{
    public const int UPGRADE_PET_ATTRIB = 0;
    public const int UPGRADE_PET_SKILL = 1;
}
