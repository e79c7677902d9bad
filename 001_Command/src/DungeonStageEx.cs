/*
 * Empty subclass of DungeonStage; it adds and overrides nothing.
 */
using Debug = UnityEngine.Debug;

public class DungeonStageEx : DungeonStage
{
}
