/*
 * Tests TopoART_AM, which learns pairs of two-element keys and then recalls, step by step, the
 * keys paired with a stimulus. A helper trains the three key pairs a given number of times. One
 * test walks a recall to its end for decimal and byte keys. The other checks the negative return
 * codes and that RecallStep fails when no recall is active.
 */
using LibTopoART;
using Xunit;

public class TopoART_AMTests {
	static readonly decimal[][] key_1 = { new[] { 0.1m, 0.1m }, new[] { 0.5m, 0.9m }, new[] { 0.9m, 0.4m } };
	static readonly decimal[][] key_2 = { new[] { 0.9m, 0.2m }, new[] { 0.2m, 0.7m }, new[] { 0.7m, 0.3m } };

	static TopoART_AM Memory(int repeats) {
		TopoART_AM memory = new TopoART_AM(2, 2, 0.9m, 0.6m, 3, 50, 0.8m);
		for (int repeat = 0; repeat < repeats; repeat++)
			for (int i = 0; i < 3; i++)
				memory.Learn(key_1[i], key_2[i]);
		return memory;
	}

	[Fact]
	public void RecallsTheAssociatedKey() {
		TopoART_AM memory = Memory(10);
		Assert.All(memory.GetBMOutput(key_1[0], key_2[0]), o => Assert.NotEqual(F2_output.NO_PREDICTION, o.cluster_ID));
		// A key_2 stimulus is given, and the steps yield key_1 entries in order of falling
		// activation.
		Assert.Equal(1, memory.BeginRecallKey1(key_2[0]));
		Assert.True(memory.RecallStep(out decimal[] key, out decimal activation));
		Assert.Equal(key_1[0], key);
		Assert.Equal(1m, activation);
		// key_2 (0.7, 0.3) lies 0.3 from the stimulus, key_2 (0.2, 0.7) 1.2: below the threshold
		Assert.True(memory.RecallStep(out key, out activation));
		Assert.Equal(key_1[2], key);
		Assert.Equal(0.85m, activation);
		// The activations 0.85 and 0.4 equal 1 − 0.3/2 and 1 − 1.2/2. The rejected pair still
		// reports its activation, but the key is null.
		Assert.False(memory.RecallStep(out key, out activation));
		Assert.Null(key);
		Assert.Equal(0.4m, activation);
		Assert.False(memory.RecallStep(out key, out activation));

		// Here the return value follows the second argument: 2, then 3 below.
		Assert.Equal(2, memory.BeginRecallKey2(key_1[1], 2));
		Assert.True(memory.RecallStep(out key, out _));
		Assert.Equal(key_2[1], key);
		// 51 and 178 are 0.2 and about 0.7 of 255, that is key_2[1]. The recalled 128 and 230 are
		// 0.5 and 0.9 of 255, rounded.
		Assert.Equal(3, memory.BeginRecallKey1(new byte[] { 51, 178 }, 3));
		Assert.True(memory.RecallStep(out byte[] bytes, out _));
		Assert.Equal(new byte[] { 128, 230 }, bytes);
	}

	[Fact]
	public void RecallErrorPaths() {
		// An untrained memory gives -1.
		TopoART_AM memory = Memory(0);
		Assert.Equal(-1, memory.BeginRecallKey1(key_2[0]));
		// After a single training pass, recalling key_2 gives -2.
		memory = Memory(1);
		Assert.Equal(-2, memory.BeginRecallKey2(key_1[0]));
		memory = Memory(10);
		// A second argument of 4 or 0 also gives -1.
		Assert.Equal(-1, memory.BeginRecallKey1(key_2[0], 4));
		Assert.Equal(-1, memory.BeginRecallKey1(key_2[0], 0));
		// A zero stimulus gives -3 and starts no recall, so the step that follows fails.
		Assert.Equal(-3, memory.BeginRecallKey1(new[] { 0m, 0m }));
		Assert.False(memory.RecallStep(out decimal[] _, out decimal _));
		Assert.Equal(1, memory.BeginRecallKey1(key_2[0]));
		// EndRecall ends the recall just begun, so the next step fails.
		memory.EndRecall();
		Assert.False(memory.RecallStep(out byte[] _, out decimal _));
	}
}
