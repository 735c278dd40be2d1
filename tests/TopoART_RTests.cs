/*
 * Tests TopoART_R on learning y = x² over [0, 1] in steps of 0.01, in five passes. It then checks
 * predictions between the training points, the two-vector result, and the byte overloads.
 */
using System;
using LibTopoART;
using Xunit;

public class TopoART_RTests {
	static TopoART_R Trained() {
		TopoART_R regression = new TopoART_R(1, 1, 0.96m, 0.3m, 3, 300);
		for (int repeat = 0; repeat < 5; repeat++)
			for (decimal x = 0; x <= 1; x += 0.01m)
				regression.Learn(new[] { x }, new[] { x * x });
		return regression;
	}

	[Fact]
	public void PredictsASmoothFunction() {
		TopoART_R regression = Trained();
		// The queries 0.055, 0.155, …, 0.955 fall between training points, and each must lie
		// within 0.04 of x².
		for (decimal x = 0.055m; x < 1; x += 0.1m)
			Assert.InRange(regression.Predict(new[] { x }, 3)[0], x * x - 0.04m, x * x + 0.04m);
		TopoART_R_Prediction<decimal> both = regression.Predict(new[] { 0.5m }, null, 3);
		Assert.InRange(both.i_vec_prediction[0], 0.47m, 0.53m);
		Assert.InRange(both.d_vec_prediction[0], 0.21m, 0.29m);
		// Byte 128 is about 0.5 of 255, so the predicted square sits near 0.25 × 255 ≈ 64, and the
		// masked call's i_vec part sits near 128.
		Assert.InRange(regression.Predict(new byte[] { 128 }, 3)[0], (byte)54, (byte)74);
		Assert.InRange(regression.Predict(new byte[] { 128 }, new[] { true }, 3).i_vec_prediction[0], (byte)120, (byte)136);
	}

	[Fact]
	public void NoPredictionGivesMarkerArrays() {
		TopoART_R regression = Trained();
		// When no prediction is made, decimal results are -1 and byte results are 0.
		Assert.Equal(new[] { -1m }, regression.Predict(new[] { 0.5m }, 1000));
		TopoART_R_Prediction<byte> none = regression.Predict(new byte[] { 128 }, null, 1000);
		Assert.Equal(new byte[] { 0 }, none.i_vec_prediction);
		Assert.Equal(new byte[] { 0 }, none.d_vec_prediction);
	}
}
