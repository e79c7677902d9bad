// Create a character and play the tutorial fight: a role list with no role takes the player to
// the CharacterCreation stage, CreateRoleWindow sends the typed name and the picked hero (C0202),
// and the reply (2,2) starts the tutorial dungeon 50000 led by the picked hero's tutorial card;
// TeachMgr runs its steps: TeachWindow's talk of that hero, typed out (a touch shows it whole, the
// next goes on), then its pointer at the auto-fight switch, which the player touches; once the boss
// is killed the last step asks for the role list again, which now holds the new role and takes the
// player to the city.
using core.ProtoEnum;
using UnityEngine;
using Xunit;

public class CreateRoleTests
{
	[Fact]
	public void NewPlayerCreatesARoleAndPlaysTheTutorialFight()
	{
		Job.Script(91);
		Job.Game.On(0x02, 0x01, (0x02, 0x01, new c2g.S_RoleList.data { success = true }))
			.On(0x02, 0x02, (0x02, 0x02, new c2g.S_CreateRole.data { result = CreateRoleResult.CREATE_SUCCESS }));
		Job.Start();
		Job.EnterServer();
		Assert.True(Job.Until(() => Job.Open<CreateRoleWindow>() && !Singleton<StageMgr>.Instance.isLoading && !CharacterCreationStage.inst.isCameraMoving), "the role is not asked for");

		Job.Click("CreateRoleWindow/Tge_Role2");
		Job.Type("CreateRoleWindow/Ipt_Name", "Hero");
		Job.Click("CreateRoleWindow/Btn_Create");

		Assert.True(Job.Until(() => Job.Game.Got<c2g.C_CreateRole.data>(0x02, 0x02) != null), "the role was not sent");
		c2g.C_CreateRole.data role = Job.Game.Got<c2g.C_CreateRole.data>(0x02, 0x02);
		Assert.Equal("Hero", role.name);
		Assert.Equal(1029, role.selectCard);
		Assert.True(Job.Until(() => DungeonMgr.Instance.CurDungeon is TeachDungeon && DungeonMgr.Instance.CurDungeon.IsStart()), "the tutorial fight did not start");
		Assert.Equal(5001, ((TeachDungeon)DungeonMgr.Instance.CurDungeon).playerFightObj.cardId);

		Assert.True(Job.Until(() => GameObject.Find("UI Root/TeachWindow/Lbl_Talk") != null), "the tutorial's talk is not shown");
		Assert.Equal("Swordsman", Job.Text("TeachWindow/Lbl_Talk/Lbl_RoleName"));
		Job.Click("TeachWindow/Spt_Bg");
		Assert.Equal("Hero, the bandits hold this pass\r\nand their chief waits beyond it.", Job.Text("TeachWindow/Lbl_Talk"));
		Job.Click("TeachWindow/Spt_Bg");
		Assert.Null(GameObject.Find("UI Root/TeachWindow/Lbl_Talk"));
		// TeachWindow takes the pointed touch only a second of game time after it opened.
		Assert.True(Job.Until(() => GameObject.Find("UI Root/CombatWindow/Tge_AutoCombat").GetComponent<DialogueGuideComponent>() != null), "the auto switch is not pointed at");
		float pointed = Time.time;
		Job.Until(() => Time.time - pointed > 1.5f);
		Job.Click("CombatWindow/Tge_AutoCombat");

		c2g.S_RoleList.data roles = new c2g.S_RoleList.data { success = true };
		roles.roles.Add(new core.RoleInfo.data { id = 91, name = "Hero", teamLevel = 1 });
		Job.Game.Forget().On(0x02, 0x01, (0x02, 0x01, roles));
		Assert.True(Job.Until(() => Job.Game.Asked(0x02, 0x01), 60), "the tutorial did not end");
		Assert.True(Job.Until(() => Singleton<StageMgr>.Instance.GameScene == GameStage.City && !Singleton<StageMgr>.Instance.isLoading), "the city did not open");
	}

	// The name rules: an empty name is refused with its tip, one letter or more than RoleNameLength
	// (12) letters is not sent; a taken name refused by the server is shown and starts no tutorial.
	[Fact]
	public void BadNamesAreNotSentAndARefusedRoleStartsNoTutorial()
	{
		Job.Script(92);
		Job.Game.On(0x02, 0x01, (0x02, 0x01, new c2g.S_RoleList.data { success = true }))
			.On(0x02, 0x02, (0x02, 0x02, new c2g.S_CreateRole.data { result = CreateRoleResult.NAME_EXISTS }));
		Job.Start();
		Job.EnterServer();
		Assert.True(Job.Until(() => Job.Open<CreateRoleWindow>() && !Singleton<StageMgr>.Instance.isLoading && !CharacterCreationStage.inst.isCameraMoving), "the role is not asked for");

		Job.Type("CreateRoleWindow/Ipt_Name", "");
		Job.Click("CreateRoleWindow/Btn_Create");
		Assert.True(Job.Tip("Please enter a name."), "the empty name's refusal is not shown");
		foreach (string name in new[] { "H", "HeroOfTheNorth" })
		{
			Job.Type("CreateRoleWindow/Ipt_Name", name);
			Job.Click("CreateRoleWindow/Btn_Create");
		}
		Job.Until(() => false, 1);
		Assert.False(Job.Game.Asked(0x02, 0x02));

		Job.Type("CreateRoleWindow/Ipt_Name", "Hero");
		Job.Click("CreateRoleWindow/Btn_Create");
		Assert.True(Job.Until(() => Job.Open<SystemPromptWindow>()), "the refusal is not shown");
		Assert.Equal("[38210c]That name is taken.[-]", Job.Text("SystemPromptWindow/Lbl_Content"));
		Assert.True(Job.Game.Asked(0x02, 0x02));
		Job.Until(() => false, 1);
		Assert.Equal(GameStage.CharacterCreation, Singleton<StageMgr>.Instance.GameScene);
		Assert.False(DungeonMgr.Instance.nextDungeon is TeachDungeon || DungeonMgr.Instance.CurDungeon is TeachDungeon);
	}
}
