/*
 * Checks the board's die and dice thrown with Dice.Roll, after building the Sugoroku scene through
 * the host. The theory sets the scene's die to fixed rotations and checks which side reads as up.
 * The fact throws a clone and throws it again with ReRoll, counting the clones left in the scene.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The board's die, and dice thrown and thrown again.
/// </summary>
public class DiceTests {
	public DiceTests () {
		// One frame builds the scene and sends Start, so "dice" is in the scene with its Die_d6
		// before each test.
		Application.LoadLevel ("Sugoroku");
		Game.Command ("wait 0.02");
	}

	[Theory]
	[InlineData (0, 0, 1, 5)]
	[InlineData (1, 0, 0, 2)]
	[InlineData (0.70710677f, 0, 0.70710677f, 6)]
	[InlineData (-0.70710677f, 0, 0.70710677f, 1)]
	[InlineData (0, 0.70710677f, 0.70710677f, 4)]
	[InlineData (0, -0.70710677f, 0.70710677f, 3)]
	public void The_value_is_the_side_that_points_up (float x, float z, float w, int side) {
		GameObject dice = GameObject.Find ("dice");
		// Each row is a rotation and the side expected up; the identity reads 5, and the half turn
		// about x reads 2.
		dice.transform.rotation = new Quaternion (x, 0, z, w);
		Assert.Equal (side, dice.GetComponent<Die_d6> ().value);
		// The stub Rigidbody keeps zero velocity until a force is added, so a die that was never
		// thrown is never rolling.
		Assert.False (dice.GetComponent<Die_d6> ().rolling);
	}

	[Fact]
	public void Roll_throws_a_clone_that_ReRoll_throws_again_unless_it_has_no_name () {
		RollingDie thrown = Dice.Roll ("dice", "white", new Vector3 (0, 5, 2), new Vector3 (0, 0, 1));
		Assert.Equal (new Vector3 (0, 5, 2), thrown.gameObject.transform.localPosition);
		Assert.True (thrown.rolling);
		Assert.InRange (thrown.value, 1, 6);
		thrown.ReRoll ();
		// ReRoll leaves exactly one clone, and it is a new object, not the first throw.
		GameObject again = Assert.Single (GameObject.sceneObjects, o => o.name == "dice(Clone)");
		Assert.NotSame (thrown.gameObject, again);
		// With an empty name, ReRoll leaves the same single clone in place.
		new RollingDie (again, string.Empty, "white", Vector3.zero, Vector3.zero).ReRoll ();
		Assert.Same (again, Assert.Single (GameObject.sceneObjects, o => o.name == "dice(Clone)"));
	}
}
