/*
 * Checks episodic recall on the stream a b c d e f g h: the ranking of sequences, the walk through
 * one sequence, byte conversion and the negative return codes.
 */
using LibTopoART;
using Xunit;

public class Episodic_TopoARTTests {
	// a b c d and e f g h, 0.15 apart in x, 0.4 apart in y
	static readonly decimal[][] inputs = {
		new[] { 0.1m, 0.1m }, new[] { 0.25m, 0.1m }, new[] { 0.4m, 0.1m }, new[] { 0.55m, 0.1m },
		new[] { 0.1m, 0.5m }, new[] { 0.25m, 0.5m }, new[] { 0.4m, 0.5m }, new[] { 0.55m, 0.5m } };

	static Episodic_TopoART Memory(int count) {
		Episodic_TopoART memory = new Episodic_TopoART(2, 0.95m, 0.6m, 3, 100, 0.7m, 4);
		for (int i = 0; i < count; i++)
			memory.Learn(inputs[i % 8]);
		return memory;
	}

	[Fact]
	public void RecallsTheSequencesOfAStimulus() {
		Episodic_TopoART memory = Memory(24);
		// Sequences 0, 2 and 4 all score 1; OrderByDescending is stable, so ties keep sequence
		// order and 0 comes first.
		Assert.Equal(0, memory.BeginRecall(inputs[2]));
		Assert.True(memory.InterEpisodeRecallStep(out decimal[] pattern, out decimal activation));
		Assert.Equal(inputs[2], pattern);
		Assert.Equal(1m, activation);
		Assert.True(memory.IntraEpisodeRecallStep(out pattern));
		Assert.Equal(inputs[3], pattern);
		Assert.False(memory.IntraEpisodeRecallStep(out pattern));
		// sequences 2 and 4 hold c too; 1, 3 and 5 reach c with g, 0.4 away
		Assert.True(memory.InterEpisodeRecallStep(out pattern, out activation));
		Assert.True(memory.InterEpisodeRecallStep(out pattern, out activation));
		Assert.True(memory.InterEpisodeRecallStep(out pattern, out activation));
		Assert.Equal(inputs[6], pattern);
		// With g as a point box, the stimulus c gives 1 - (2 - 1.6) / 2 = 0.8.
		Assert.Equal(0.8m, activation);
		Assert.True(memory.IntraEpisodeRecallStep(out pattern));
		Assert.Equal(inputs[7], pattern);
		Assert.True(memory.InterEpisodeRecallStep(out pattern, out activation));
		Assert.True(memory.InterEpisodeRecallStep(out pattern, out activation));
		Assert.False(memory.InterEpisodeRecallStep(out pattern, out activation));

		// 64 / 255 ≈ 0.251 and 128 / 255 ≈ 0.502 fall next to f, which is first stored in sequence
		// 1.
		Assert.Equal(1, memory.BeginRecall(new byte[] { 64, 128 }));
		Assert.True(memory.InterEpisodeRecallStep(out byte[] bytes, out activation));
		// The center of f gives 0.25 * 255 = 63.75, which rounds to 64, and 0.5 * 255 = 127.5,
		// which rounds to 128 under Math.Round's default to-even rounding.
		Assert.Equal(new byte[] { 64, 128 }, bytes);
		Assert.True(memory.IntraEpisodeRecallStep(out bytes));
		Assert.Equal(new byte[] { 102, 128 }, bytes);
	}

	[Fact]
	public void RecallErrorPaths() {
		Assert.Equal(-1, Memory(0).BeginRecall(inputs[0]));
		// Three inputs fill no sequence of four, so nodes exist but no sequence does.
		Assert.Equal(-2, Memory(3).BeginRecall(inputs[0]));
		Episodic_TopoART memory = Memory(8);
		// The best node, h, scores 1 - (2 - 1.05) / 2 = 0.525, below the threshold 0.7.
		Assert.Equal(-3, memory.BeginRecall(new[] { 1m, 1m }));
		// BeginRecall ends any earlier recall first, so after -3 no step succeeds.
		Assert.False(memory.InterEpisodeRecallStep(out decimal[] _, out decimal _));
		Assert.Equal(0, memory.BeginRecall(inputs[0]));
		Assert.True(memory.InterEpisodeRecallStep(out byte[] _, out decimal _));
		memory.EndRecall();
		Assert.False(memory.InterEpisodeRecallStep(out decimal[] _, out decimal _));
		Assert.False(memory.IntraEpisodeRecallStep(out byte[] _));
	}
}
