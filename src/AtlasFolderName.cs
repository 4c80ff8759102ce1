/// <summary>
/// Names of UI atlas prefabs, used through ToString().
/// </summary>
public enum AtlasFolderName
{
    SkillIcon,
}
