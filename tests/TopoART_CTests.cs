/*
 * Tests TopoART_C, trained ten times on three labelled regions with two points each. Predictions
 * are checked for decimal and byte inputs, with and without a mask. The error cases cover an
 * untrained classifier and a last argument of 1000.
 */
using LibTopoART;
using Xunit;

public class TopoART_CTests {
	static TopoART_C Trained() {
		TopoART_C classifier = new TopoART_C(2, 0.9m, 0.6m, 3, 20);
		for (int repeat = 0; repeat < 10; repeat++) {
			classifier.Learn(new[] { 0.1m, 0.2m }, 0);
			classifier.Learn(new[] { 0.8m, 0.2m }, 1);
			classifier.Learn(new[] { 0.5m, 0.8m }, 2);
			classifier.Learn(new[] { 0.15m, 0.15m }, 0);
			classifier.Learn(new[] { 0.85m, 0.25m }, 1);
			classifier.Learn(new[] { 0.45m, 0.85m }, 2);
		}
		return classifier;
	}

	[Fact]
	public void PredictsTheClassOfEachRegion() {
		TopoART_C classifier = Trained();
		Assert.Equal(0, classifier.Predict(new[] { 0.12m, 0.18m }, 3));
		Assert.Equal(1, classifier.Predict(new[] { 0.82m, 0.22m }, 3));
		Assert.Equal(2, classifier.Predict(new[] { 0.48m, 0.82m }, 3));
		// 209 and 56 are about 0.82 and 0.22 of 255, which lies in the class-1 region.
		Assert.Equal(1, classifier.Predict(new byte[] { 209, 56 }, 3));
		// The overload with a mask argument returns both the class and its activation.
		TopoART_C_Prediction prediction = classifier.Predict(new[] { 0.82m, 0.22m }, null, 3);
		Assert.Equal(1, prediction.class_ID);
		Assert.Equal(1m, prediction.activation);
		// the second element would point to class 2; masked out, the first points to class 1
		Assert.Equal(1, classifier.Predict(new[] { 0.82m, 0.8m }, new[] { true, false }, 3).class_ID);
		// 204 is 0.8 of 255, so this repeats the masked decimal query.
		Assert.Equal(1, classifier.Predict(new byte[] { 209, 204 }, new[] { true, false }, 3).class_ID);
	}

	[Fact]
	public void ErrorPaths() {
		TopoART_C classifier = new TopoART_C(2, 0.9m, 0.6m, 3, 20);
		// Predicting before any learning throws, for both overloads.
		Assert.Throws<ModuleNotInitializedException>(() => classifier.Predict(new[] { 0.1m, 0.2m }, 3));
		Assert.Throws<ModuleNotInitializedException>(() => classifier.Predict(new byte[] { 1, 2 }, null, 3));
		classifier = Trained();
		// With 1000 as the last argument no class is predicted, and the activation is 0.
		Assert.Equal(TopoART_C_Prediction.NO_PREDICTION, classifier.Predict(new[] { 0.1m, 0.2m }, 1000));
		TopoART_C_Prediction none = classifier.Predict(new[] { 0.1m, 0.2m }, null, 1000);
		Assert.Equal(TopoART_C_Prediction.NO_PREDICTION, none.class_ID);
		Assert.Equal(0m, none.activation);
	}
}
