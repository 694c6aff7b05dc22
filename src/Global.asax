<%@ Application Inherits="EvriVik.Global" %>
