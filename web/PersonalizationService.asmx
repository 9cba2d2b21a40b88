<%@ WebService Language="C#" Class="Telerik.Personalization.PersonalizationService, Telerik.Personalization" %>
