/*
 * Runs every network type of the library on small hand-made data and prints the results:
 * clustering, classification, regression, associative recall and episodic recall. Each block
 * builds its own network, learns by repeated calls to Learn, then queries it; the recall blocks go
 * Begin, step until false, EndRecall.
 */
using System;
using LibTopoART;

// Clustering: two groups of 2-D points and a few stray points.
decimal[][] group_a = { new[] { 0.18m, 0.20m }, new[] { 0.22m, 0.19m }, new[] { 0.20m, 0.23m }, new[] { 0.21m, 0.21m } };
decimal[][] group_b = { new[] { 0.78m, 0.80m }, new[] { 0.82m, 0.79m }, new[] { 0.80m, 0.83m }, new[] { 0.81m, 0.81m } };
decimal[][] stray = { new[] { 0.5m, 0.1m }, new[] { 0.1m, 0.9m }, new[] { 0.95m, 0.4m } };

// Module 0 gets vigilance 0.9 and module 1 gets (0.9 + 1) / 2 = 0.95; a node stops being a node
// candidate once it has phi = 3 instances.
TopoART topoart = new TopoART(2, 0.9m, 0.6m, 3, 20);
Print("before learning", topoart.GetBMOutput(group_a[0]));
foreach (decimal[] point in stray)
	topoart.Learn(point);
// Interleaves the two groups so each of their eight points is passed to Learn 20 times, while each
// stray point is passed once.
for (int repeat = 0; repeat < 20; repeat++)
	for (int i = 0; i < group_a.Length; i++) {
		topoart.Learn(group_a[i]);
		topoart.Learn(group_b[i]);
	}
foreach (decimal[] point in new[] { group_a[0], group_a[3], group_b[0], group_b[3] })
	Print($"({point[0]}, {point[1]})", topoart.GetBMOutput(point));
// Bytes are divided by 255: 46 becomes about 0.180 and 51 exactly 0.2, next to group_a[0].
Print("bytes (46, 51)", topoart.GetBMOutput(new byte[] { 46, 51 }));

// Classification: points of class 0 near (0.2, 0.2), of class 1 near (0.8, 0.8).
TopoART_C classifier = new TopoART_C(2, 0.9m, 0.6m, 3, 20);
for (int i = 0; i < 40; i++)
	classifier.Learn(i % 2 == 0 ? group_a[i / 2 % 4] : group_b[i / 2 % 4], i % 2);
Console.WriteLine($"class of (0.2, 0.21): {classifier.Predict(new[] { 0.2m, 0.21m }, 3)}, of (0.8, 0.82): {classifier.Predict(new[] { 0.8m, 0.82m }, 3)}");

// Regression: d = x * x learnt for x = 0, 0.01, ..., 1.
TopoART_R regression = new TopoART_R(1, 1, 0.96m, 0.3m, 3, 300);
// Decimal steps of 0.01 are exact, so x reaches 1 and each pass learns 101 pairs.
for (int repeat = 0; repeat < 5; repeat++)
	for (decimal x = 0; x <= 1; x += 0.01m)
		regression.Learn(new[] { x }, new[] { x * x });
Console.WriteLine("prediction for x = 0.555 (x * x = 0.308025):");
regression.Predict(new[] { 0.555m }, null, 3).PrintPredictions();

// Associative memory: key pairs ((0.1, 0.1), (0.9, 0.2)) and ((0.5, 0.9), (0.2, 0.7)); recall key 1 from key 2.
TopoART_AM memory = new TopoART_AM(2, 2, 0.9m, 0.6m, 3, 50, 0.8m);
for (int repeat = 0; repeat < 10; repeat++) {
	memory.Learn(new[] { 0.1m, 0.1m }, new[] { 0.9m, 0.2m });
	memory.Learn(new[] { 0.5m, 0.9m }, new[] { 0.2m, 0.7m });
}
Console.Write($"recall key 1 for (0.2, 0.7): module {memory.BeginRecallKey1(new[] { 0.2m, 0.7m })}");
while (memory.RecallStep(out decimal[] key, out decimal F3_activation))
	Console.Write($", ({key[0]}, {key[1]}) with F3 activation {F3_activation}");
Console.WriteLine();
memory.EndRecall();

// Episodic memory: the stream a b c d, e f g h, a b c d, ... in sequences of 4; recall from c.
Episodic_TopoART episodes = new Episodic_TopoART(2, 0.95m, 0.6m, 3, 100, 0.9m, 4);
decimal[][] stream = { new[] { 0.1m, 0.1m }, new[] { 0.25m, 0.1m }, new[] { 0.4m, 0.1m }, new[] { 0.55m, 0.1m },
	new[] { 0.1m, 0.5m }, new[] { 0.25m, 0.5m }, new[] { 0.4m, 0.5m }, new[] { 0.55m, 0.5m } };
// Sequence length 4 turns the 24 inputs into six sequences, alternately a b c d and e f g h.
for (int i = 0; i < 24; i++)
	episodes.Learn(stream[i % 8]);
Console.Write($"episode of (0.4, 0.1): sequence {episodes.BeginRecall(stream[2])}");
if (episodes.InterEpisodeRecallStep(out decimal[] pattern, out decimal activation))
	Console.Write($", ({pattern[0]}, {pattern[1]}) with F3 activation {activation}");
while (episodes.IntraEpisodeRecallStep(out pattern))
	Console.Write($", then ({pattern[0]}, {pattern[1]})");
Console.WriteLine();
episodes.EndRecall();

static void Print(string what, F2_output[] outputs) {
	Console.Write(what + ":");
	for (int i = 0; i < outputs.Length; i++)
		Console.Write($"  module {i}: node {outputs[i].node_ID} cluster {outputs[i].cluster_ID} activation {outputs[i].activation:0.###}");
	Console.WriteLine();
}
