<%@ Application Codebehind="src/Global.asax.cs" Inherits="JuryIVR.Global" Language="C#" %>
