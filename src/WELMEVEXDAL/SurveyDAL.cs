using System;
using System.Data;

namespace WELMEVEXDAL
{
    public static class SurveyDAL
    {
        public static DataTable GetQuestionsBySurveyID(int surveyId)
        {
            throw new NotImplementedException();
        }

        public static DataTable GetQuestionOptionsByQID(int questionID)
        {
            throw new NotImplementedException();
        }
    }
}
