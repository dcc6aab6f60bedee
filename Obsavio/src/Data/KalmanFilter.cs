/*
 * A one-dimensional Kalman filter that smooths a stream of scalar readings. The constructor fixes
 * the process and measurement noise, the starting estimate and the starting error. Update runs a
 * predict-and-correct step for each reading. Predict only grows the error without correcting.
 * Reset restores the starting error and replaces the estimate.
 */
using Obsavio.Logging;

namespace Obsavio.Data
{
    class KalmanFilter
    {
        private double _estimatedValue;
        private double _estimatedErrorCovariance;
        private double _initialEstimatedErrorCovariance;
        private double _processNoiseCovariance;
        private double _measurementNoiseCovariance;
        private double _kalmanGain;

        public KalmanFilter(double processNoiseCovariance, double measurementNoiseCovariance, double initialEstimate, double initialEstimateError)
        {
            _processNoiseCovariance = processNoiseCovariance;
            _measurementNoiseCovariance = measurementNoiseCovariance;
            _estimatedValue = initialEstimate;
            _estimatedErrorCovariance = _initialEstimatedErrorCovariance = initialEstimateError;

        }

        public double Update(double value)
        {
            _estimatedErrorCovariance += _processNoiseCovariance;
            // With the settings RSSIStats uses (error 1, process 10, measurement 0.1), the error
            // first grows to 11. The gain is then 11/11.1 ≈ 0.991, so the estimate moves about 99%
            // of the way to the reading. The error afterwards shrinks to 11 × 0.009 ≈ 0.099.
            _kalmanGain = _estimatedErrorCovariance / (_estimatedErrorCovariance + _measurementNoiseCovariance);
            _estimatedValue += _kalmanGain * (value - _estimatedValue);
            _estimatedErrorCovariance *= (1 - _kalmanGain);

            return _estimatedValue;
        }

        /// <summary>
        /// Restores the error saved at construction, so the next Update weighs its reading exactly
        /// as the first Update did.
        /// </summary>
        public void Reset(double initialValue = -999)
        {
            _estimatedValue = initialValue;
            _estimatedErrorCovariance = _initialEstimatedErrorCovariance;
        }

        /// <summary>
        /// Advances the error covariance by one step and returns the current estimate.
        /// </summary>
        public double Predict()
        {
            _estimatedErrorCovariance += _processNoiseCovariance;
            return _estimatedValue;
        }

        public double GetEstimate()
        {
            return _estimatedValue;
        }
    }
}
